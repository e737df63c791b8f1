// Stand-in for the Unity engine (UnityEngine audio): silent audio sources that record what they were asked to play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip()
        {
        }

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        private float m_Volume = 1f;

        // Every clip Play (its clip) or PlayOneShot (its argument) was asked to play, in order, for tests.
        public List<AudioClip> played = new List<AudioClip>();

        public AudioClip clip { get; set; }

        // Between 0 and 1, as in Unity.
        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Math.Clamp(value, 0f, 1f); }
        }

        // Nothing is ever heard, so nothing is ever playing.
        public bool isPlaying
        {
            get { return false; }
        }

        public void Play()
        {
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }
}
