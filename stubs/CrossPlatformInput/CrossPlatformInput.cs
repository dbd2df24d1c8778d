// Stand-in for the engine's cross-platform input helper: virtual axes registered by name.
using System.Collections.Generic;

public static class CrossPlatformInput
{
    static Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

    public static VirtualAxis VirtualAxisReference(string name)
    {
        VirtualAxis axis;
        axes.TryGetValue(name, out axis);
        return axis;
    }

    // 0 when no axis of that name is registered.
    public static float GetAxis(string name)
    {
        VirtualAxis axis = VirtualAxisReference(name);
        return axis == null ? 0 : axis.GetValue;
    }

    public class VirtualAxis
    {
        public string name;
        float value;

        public VirtualAxis(string name)
        {
            this.name = name;
            axes[name] = this;
        }

        public float GetValue
        {
            get { return value; }
        }

        public void Update(float value)
        {
            this.value = value;
        }

        public void Remove()
        {
            axes.Remove(name);
        }
    }
}
