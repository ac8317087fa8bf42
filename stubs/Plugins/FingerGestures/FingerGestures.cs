// Stand-in for the FingerGestures plug-in: the drag, pinch and swipe gestures and the recognizer components
// that hold the handlers of their OnGesture events. There is no touch screen here, so no recognizer fires.
using System.Collections.Generic;
using UnityEngine;

public enum ContinuousGesturePhase { None, Started, Updated, Ended }

public enum SwipeDirection { None, Right, Left, Up, Down }

public class Gesture
{
    public readonly List<Vector2> Fingers = new List<Vector2>();
    public Vector2 Position;
}

public class ContinuousGesture : Gesture
{
    public ContinuousGesturePhase Phase;
}

public class DragGesture : ContinuousGesture
{
    public Vector2 DeltaMove;
}

public class PinchGesture : ContinuousGesture
{
    public float Delta;
}

public class SwipeGesture : Gesture
{
    public SwipeDirection Direction;
    public Vector2 Move;
}

public delegate void GestureEventHandler<T>(T gesture) where T : Gesture;

public class GestureRecognizerTS<T> : MonoBehaviour where T : Gesture
{
    public event GestureEventHandler<T> OnGesture;
}

public class DragRecognizer : GestureRecognizerTS<DragGesture>
{
}

public class PinchRecognizer : GestureRecognizerTS<PinchGesture>
{
}

// Screen distances in pixels turned into centimetres, at a phone screen's 160 dots per inch.
public static class GestureDistance
{
    const float PixelsPerCm = 160f / 2.54f;

    public static float Centimeters(this float pixels) { return pixels / PixelsPerCm; }
    public static Vector2 Centimeters(this Vector2 pixels) { return pixels / PixelsPerCm; }
}
