// Stand-ins for UnityEngine's audio (AudioSource, AudioClip, AudioListener): state only, nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        double playedAt = double.NaN;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public float time { get { return double.IsNaN(playedAt) ? 0f : (float)(EngineLoop.time - playedAt); } set { } }

        // Playing while its clip lasts (a blank clip lasts no time), or until stopped when it loops.
        public bool isPlaying { get { return !double.IsNaN(playedAt) && clip != null && (loop || time < clip.length); } }

        public void Play() { playedAt = EngineLoop.time; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { playedAt = double.NaN; }
        public void Pause() { playedAt = double.NaN; }
        public void UnPause() { Play(); }

    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
