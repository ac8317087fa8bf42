// Stand-ins for UnityEngine's particles and renderers (ParticleSystem, Renderer, Material): state only.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool playing;

        public bool isPlaying { get { return playing; } }
        public bool loop { get; set; }
        public float duration { get; set; } = 5f;
        public bool enableEmission { get; set; } = true;
        public float time { get; set; }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { playing = true; if (withChildren) Each(p => p.playing = true); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { playing = false; if (withChildren) Each(p => p.playing = false); }
        /// <summary>
        /// Pause leaves child systems playing here, while Unity's Pause also pauses children by
        /// default.
        /// </summary>
        public void Pause() { playing = false; }
        public void Clear() { }

        void Each(System.Action<ParticleSystem> action)
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) action(p);
        }
    }

    public class Renderer : Component
    {
        Material mat;

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Unity's isVisible means seen by a camera.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Material sharedMaterial { get; set; }
        public Material material { get { return mat ?? (mat = sharedMaterial == null ? null : new Material(sharedMaterial)); } set { mat = value; } }
        public int sortingOrder { get; set; }
    }

    public class Material : Object
    {
        public Material() { }
        public Material(Material source) { name = source.name; renderQueue = source.renderQueue; }

        public int renderQueue { get; set; } = 2000;
    }
}
