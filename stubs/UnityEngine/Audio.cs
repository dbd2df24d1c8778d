// Stand-in for the game engine's audio (UnityEngine): clips, sources that print each sound they start
// and are playing while it has time left, the listener's volume, and Resources.LoadAll of WAV clips.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;                                        // In seconds

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;
        float playingUntil = -1;                                    // In unscaled time

        public bool isPlaying
        {
            get { return Time.unscaledTime < playingUntil; }
        }

        public void Play()
        {
            Begin(clip);
        }

        public void PlayOneShot(AudioClip sound)
        {
            Begin(sound);
        }

        void Begin(AudioClip sound)
        {
            playingUntil = Math.Max(playingUntil, Time.unscaledTime + sound.length);
            Console.WriteLine("sound: " + sound.name + (mute ? " (muted)" : "") + (AudioListener.volume == 0 ? " (volume 0)" : ""));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Resources
    {
        // An AudioClip for each WAV file under Resources/<path> beside the program, its length read
        // from the WAV header.
        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder))
                return new Object[0];
            return Directory.GetFiles(folder, "*.wav").OrderBy(file => file).Select(file =>
            {
                byte[] wav = File.ReadAllBytes(file);
                return (Object)new AudioClip(Path.GetFileNameWithoutExtension(file), BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28));
            }).ToArray();
        }
    }
}
