// Stands in for UnityEngine.AudioClip and UnityEngine.AudioSource: no sound is made; a source counts
// as playing from Play until Stop or until its clip's length has passed on the loop's clock, unless it loops.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private float clipLength;

        private AudioClip()
        {
        }

        public float length
        {
            get { return clipLength; }
        }

        // As in Unity: the length is lengthSamples / frequency seconds.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, clipLength = (float)lengthSamples / frequency };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1f;

        [NonSerialized]
        private bool playing;
        [NonSerialized]
        private double endsAt;

        public bool isPlaying
        {
            get { return playing && clip is not null && (loop || EngineLoop.clock < endsAt); }
        }

        public void Play()
        {
            if (clip is null)
            {
                return;
            }
            playing = true;
            endsAt = EngineLoop.clock + clip.length;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
