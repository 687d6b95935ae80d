// Stand-in for the game engine's audio (not the real engine): nothing is played; a source counts as
// playing from Play until its clip's length has passed in unscaled time, Pause or Stop.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        // Length from the WAV header: data bytes / (sample rate * channels * bytes per sample).
        internal static AudioClip FromWav(string file)
        {
            using (var reader = new BinaryReader(File.OpenRead(file)))
            {
                reader.ReadBytes(12);
                int channels = 0, sampleRate = 0, bits = 0;
                long dataBytes = 0;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string id = new string(reader.ReadChars(4));
                    uint size = reader.ReadUInt32();
                    long next = reader.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        reader.ReadInt16();
                        channels = reader.ReadInt16();
                        sampleRate = reader.ReadInt32();
                        reader.ReadBytes(6);
                        bits = reader.ReadInt16();
                    }
                    else if (id == "data") dataBytes = size;
                    reader.BaseStream.Position = Math.Min(next, reader.BaseStream.Length);
                }
                float bytesPerSecond = (float)sampleRate * channels * (bits / 8);
                return new AudioClip
                {
                    name = Path.GetFileNameWithoutExtension(file),
                    length = bytesPerSecond > 0f ? dataBytes / bytesPerSecond : 0f
                };
            }
        }
    }

    public sealed class AudioSource : Behaviour
    {
        private bool playing, paused;
        private float startedAt, pausedAfter;

        public AudioClip clip { get; set; }
        /// <summary>
        /// volume and priority are only stored and change nothing here, whereas in Unity volume
        /// sets how loud the source plays and priority decides which sources are dropped first when
        /// too many play at once.
        /// </summary>
        public float volume { get; set; } = 1f;
        public int priority { get; set; } = 128;

        public bool isPlaying
        {
            get { return playing && !paused && clip != null && Time.unscaledTime - startedAt < clip.length; }
        }

        public void Play() { playing = true; paused = false; startedAt = Time.unscaledTime; }

        public void Pause()
        {
            if (!playing || paused) return;
            paused = true;
            pausedAfter = Time.unscaledTime - startedAt;
        }

        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            startedAt = Time.unscaledTime - pausedAfter;
        }

        public void Stop() { playing = false; paused = false; }
    }
}
