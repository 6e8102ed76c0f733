/*
 * Stand-in for the Unity engine's legacy Animation component. Clips are added by name, each with
 * a length; Play, CrossFade and Stop switch between them (a clip that is not playing starts from
 * its beginning). While a clip plays, its state's normalizedTime grows with time times speed over
 * length; a clip that does not loop stops at its end, keeping its last time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    [Serializable]
    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
        public AnimationClip() { }
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
    }

    [Serializable]
    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
        public bool enabled;
        public float length => clip.length;
        public float normalizedTime { get => clip.length > 0 ? time / clip.length : 1f; set => time = value * clip.length; }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public void AddClip(AnimationClip newClip, string newName)
        {
            states[newName] = new AnimationState { name = newName, clip = newClip, wrapMode = newClip.wrapMode };
            if (clip == null) clip = newClip;
        }

        public AnimationState this[string name] => name != null && states.TryGetValue(name, out AnimationState s) ? s : null;

        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
        public bool IsPlaying(string name) => this[name]?.enabled == true;

        public bool Play()
        {
            if (clip == null) return false;
            foreach (AnimationState s in states.Values) if (s.clip == clip) return Play(s.name);
            return false;
        }
        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            if (target == null) return false;
            foreach (AnimationState s in states.Values) if (s != target) { s.enabled = false; }
            if (!target.enabled) target.time = 0;
            target.enabled = true;
            return true;
        }
        /// <summary>
        /// CrossFade ignores fadeLength and switches at once, unlike Unity, which blends over that
        /// time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);
        public void CrossFade(string animation) => Play(animation);
        /// <summary>
        /// Stop only disables the states and keeps their time, unlike Unity, where stopping rewinds
        /// to the start.
        /// </summary>
        public void Stop() { foreach (AnimationState s in states.Values) s.enabled = false; }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.enabled = false; }

        internal override void EngineTick(float dt)
        {
            foreach (AnimationState s in states.Values)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                // A Once clip stops holding its end time, where Unity resets it to the beginning;
                // PingPong time only grows, never playing back.
                if (mode != WrapMode.Loop && mode != WrapMode.PingPong && mode != WrapMode.ClampForever && s.time >= s.clip.length)
                {
                    s.time = s.clip.length;
                    s.enabled = false;
                }
            }
        }
    }
}
