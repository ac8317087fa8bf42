// Stand-in for 2D Toolkit (tk2d): the sprite, clipped sprite, text mesh, sprite animator, camera and
// sprite-from-texture components that the battle code drives, as state (no rendering). The sprite
// collections and animation libraries are art that is not here: every sprite name has an id, and every
// clip name is a clip of FramesPerClip frames, played at its fps until its wrap mode ends it.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

public class tk2dBaseSprite : MonoBehaviour
{
    static readonly List<string> spriteNames = new List<string>();

    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public bool FlipX;
    public int SortingOrder;
    int spriteId;

    public int GetSpriteIdByName(string name)
    {
        int id = spriteNames.IndexOf(name);
        if (id < 0)
        {
            spriteNames.Add(name);
            id = spriteNames.Count - 1;
        }
        return id;
    }

    public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0f, 0f, 1f, 1f);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    public Color color2 = Color.white;
}

public class tk2dSpriteFromTexture : MonoBehaviour
{
    public Texture texture;

    // Builds the sprite from the texture (nothing is drawn here).
    public void ForceBuild() { }

    public void Clear() { texture = null; }
}

public class tk2dSpriteAnimationClip
{
    public enum WrapMode { Loop, Once }

    internal string name;
    internal float fps = 12f;
    internal int frameCount = tk2dSpriteAnimator.FramesPerClip;
    public WrapMode wrapMode = WrapMode.Once;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    internal const int FramesPerClip = 8;

    readonly Dictionary<string, tk2dSpriteAnimationClip> clips = new Dictionary<string, tk2dSpriteAnimationClip>();
    tk2dSpriteAnimationClip current;
    float clipTime;
    bool playing;

    public bool Playing { get { return playing; } }
    public tk2dSpriteAnimationClip CurrentClip { get { return current; } }
    public int CurrentFrame { get { return current == null ? 0 : Mathf.Min((int)(clipTime * current.fps), current.frameCount - 1); } }
    public tk2dBaseSprite Sprite { get { return GetComponent<tk2dBaseSprite>(); } }

    public tk2dSpriteAnimationClip GetClipByName(string name)
    {
        tk2dSpriteAnimationClip clip;
        if (!clips.TryGetValue(name, out clip)) clips[name] = clip = new tk2dSpriteAnimationClip { name = name };
        return clip;
    }

    // Plays the current clip again from its first frame (the default clip, "idle", when none has played).
    public void Play() { Play(current ?? GetClipByName("idle"), true); }

    // Plays the named clip; one that is already playing goes on.
    public void Play(string name) { Play(GetClipByName(name), false); }

    void Play(tk2dSpriteAnimationClip clip, bool restart)
    {
        if (clip == current && playing && !restart) return;
        current = clip;
        clipTime = 0f;
        playing = true;
    }

    public void Stop() { playing = false; }

    public void StopAndResetFrame()
    {
        playing = false;
        clipTime = 0f;
    }

    void Update() { UpdateAnimation(Time.deltaTime); }

    public void UpdateAnimation(float deltaTime)
    {
        if (!playing || current == null) return;
        clipTime += deltaTime;
        float length = current.frameCount / current.fps;
        if (clipTime < length) return;
        if (current.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once)
        {
            clipTime = length - 0.0001f;
            playing = false;
        }
        else clipTime %= length;
    }
}

public class tk2dCameraResolutionOverride
{
    public enum AutoScaleMode { None, FitHeight }

    public AutoScaleMode autoScaleMode = AutoScaleMode.None;
}

public class tk2dCamera : MonoBehaviour
{
    public float ZoomFactor = 1f;
    public readonly tk2dCameraResolutionOverride CurrentResolutionOverride = new tk2dCameraResolutionOverride();

    public static tk2dCamera Instance { get { return FindObjectOfType<tk2dCamera>(); } }

    public Camera ScreenCamera { get { return GetComponent<Camera>(); } }
}
