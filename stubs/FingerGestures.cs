// Stand-in for FingerGestures (touch gesture recognition), which cannot be had here: the gesture
// events that TouchControl reads. The host program fills them in and sends them as messages.
using UnityEngine;

public class TapGesture
{
    public GameObject Selection;
}

public class DragGesture
{
    public Vector2 DeltaMove;
}

public class PinchGesture
{
    public float Delta;
}
