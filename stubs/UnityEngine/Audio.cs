// Stand-in for the game engine's audio and animation (UnityEngine.AudioSource, AudioClip, WWW,
// Animation, UnityEngine.Audio.AudioMixer): not the engine and no sound is made. A clip's length
// comes from its WAV header, and a source stops playing once that much game time has passed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        bool playing;
        long startedAt;
        long playedBefore;

        long Played { get { return playedBefore + (playing ? Engine.TimeMilliseconds - startedAt : 0); } }

        public bool isPlaying { get { return playing && clip != null && Played < clip.length * 1000; } }

        public void Play()
        {
            bool paused = !playing && clip != null && playedBefore > 0 && playedBefore < clip.length * 1000;
            if (!paused) playedBefore = 0;
            playing = true;
            startedAt = Engine.TimeMilliseconds;
        }

        public void Pause()
        {
            playedBefore = Played;
            playing = false;
        }

        public void Stop()
        {
            playing = false;
            playedBefore = 0;
        }
    }

    public class Animation : Behaviour
    {
        public readonly List<string> Played = new List<string>();

        public bool Play(string animation)
        {
            Played.Add(animation);
            return true;
        }
    }

    /// <summary>Reads a local "file://" WAV at once.</summary>
    public class WWW
    {
        readonly string file;

        public WWW(string url)
        {
            file = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
        }

        public bool isDone { get { return true; } }

        /// <summary>A clip as long as the WAV's data, or null when the file cannot be read.</summary>
        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            if (!File.Exists(file)) return null;
            var bytes = File.ReadAllBytes(file);
            if (bytes.Length < 44) return null;
            int byteRate = BitConverter.ToInt32(bytes, 28);
            for (int i = 12; i + 8 <= bytes.Length;)
            {
                string id = System.Text.Encoding.ASCII.GetString(bytes, i, 4);
                int size = BitConverter.ToInt32(bytes, i + 4);
                if (id == "data") return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = byteRate > 0 ? (float)size / byteRate : 0 };
                i += 8 + size;
            }
            return null;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
