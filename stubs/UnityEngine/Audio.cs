/*
 * Stand-in for the Unity engine's audio: an AudioSource plays nothing (there is no sound device
 * here) but keeps a record of what it played, with the volume and pitch, and is playing while
 * the clip's length has not run out (a looping source until it is stopped).
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
        public AudioClip() { }
        public AudioClip(string name, float length = 1f) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>One line of the record: a clip the source played, and how loud.</summary>
        public struct Played
        {
            public AudioClip clip;
            public float volume, pitch;
            public bool oneShot;
        }

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public readonly List<Played> record = new List<Played>();
        float playingLeft;

        public bool isPlaying => playingLeft > 0;

        public void Play()
        {
            if (clip == null) return;
            record.Add(new Played { clip = clip, volume = volume, pitch = pitch });
            playingLeft = loop ? float.PositiveInfinity : clip.length / (pitch > 0 ? pitch : 1f);
        }
        public void PlayOneShot(AudioClip shot, float volumeScale = 1f)
        {
            if (shot == null) return;
            record.Add(new Played { clip = shot, volume = volume * volumeScale, pitch = pitch, oneShot = true });
        }
        public void Stop() => playingLeft = 0;

        internal override void EngineTick(float dt) { if (playingLeft > 0) playingLeft -= dt; }
    }
}
