// Shadowmap update modes for light shafts
public enum LightShaftsShadowmapMode
{
    Dynamic,
    Static
}
