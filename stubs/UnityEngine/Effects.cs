// Plain stand-in for the Unity engine: animation, particles, renderers and sound keep their state and
// draw or play nothing. An Animator's current state is the host's to set (Host.SetState).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal AnimatorStateInfo state = new AnimatorStateInfo();

        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => state;
    }

    public class AnimatorStateInfo
    {
        internal string name = "", tag = "";

        public bool IsName(string name) => this.name == name;
        public bool IsTag(string tag) => this.tag == tag;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor = Color.white;

        /// <summary>Drops the trail's points; this stand-in keeps none.</summary>
        public void Clear() { }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }
}
