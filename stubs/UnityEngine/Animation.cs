// Stand-ins for UnityEngine's animation (Animation, AnimationState, AnimationClip, Animator): state only; nothing
// moves, an animation is at its end at once.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object { }

    public class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
    }

    public class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }
        /// <summary>
        /// Always false here, unlike Unity, where it is true while an animation plays.
        /// </summary>
        public bool isPlaying { get { return false; } }
        public bool Play() { return clip != null; }
        public bool Play(string animation) { return this[animation] != null; }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = states.Find(x => x.name == name);
                if (s == null && clip != null && clip.name == name) states.Add(s = new AnimationState { name = name, clip = clip });
                return s;
            }
        }
    }

    public class Animator : Behaviour { }
}
