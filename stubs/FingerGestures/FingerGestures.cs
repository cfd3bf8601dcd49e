// Stands in for FingerGestures, the touch-gesture plugin for Unity (compiled into the game, as NGUI is): its
// FingerGestures script, which reads the engine's touches or mouse each frame and raises the finger, drag and pinch events.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finger input for the scene cameras and drag panels. Each frame it reads the engine's touches
/// (with none, the mouse's left button is finger 0), keeps the fingers that are down in Touches,
/// raises the finger events and the two-finger drag and pinch, and lets its default recognizers
/// (Defaults.Drag) raise the one-finger drag. The object that runs it is made on first use and
/// kept across scenes.
/// </summary>
public class FingerGestures : MonoBehaviour
{
    public class Finger
    {
        public int Index;
        public Vector2 Position;
        public Vector2 PreviousPosition;
        public Vector2 StartPosition;
        public float StartTime;
    }

    public interface IFingerList
    {
        int Count { get; }
        Finger this[int index] { get; }
    }

    private class FingerList : List<Finger>, IFingerList
    {
    }

    /// <summary>
    /// The recognizers every scene gets; a script switches one off through its enabled flag.
    /// </summary>
    public class DefaultComponents
    {
        public DragGestureRecognizer Drag;
    }

    public delegate void FingersUpdatedHandler();
    public delegate void FingerDownHandler(int fingerIndex, Vector2 fingerPos);
    public delegate void FingerUpHandler(int fingerIndex, Vector2 fingerPos, float timeHeldDown);
    public delegate void FingerDragMoveHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta);
    public delegate void DragBeginHandler(Vector2 fingerPos, Vector2 startPos);
    public delegate void DragMoveHandler(Vector2 fingerPos, Vector2 delta);
    public delegate void PinchMoveHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);

    private static FingersUpdatedHandler _onFingersUpdated;
    private static FingerDownHandler _onFingerDown;
    private static FingerUpHandler _onFingerUp;
    private static FingerDragMoveHandler _onFingerDragMove;
    private static DragBeginHandler _onDragBegin;
    private static DragMoveHandler _onDragMove;
    private static DragMoveHandler _onTwoFingerDragMove;
    private static PinchMoveHandler _onPinchMove;

    public static event FingersUpdatedHandler OnFingersUpdated { add { Run(); _onFingersUpdated += value; } remove { _onFingersUpdated -= value; } }
    public static event FingerDownHandler OnFingerDown { add { Run(); _onFingerDown += value; } remove { _onFingerDown -= value; } }
    public static event FingerUpHandler OnFingerUp { add { Run(); _onFingerUp += value; } remove { _onFingerUp -= value; } }
    public static event FingerDragMoveHandler OnFingerDragMove { add { Run(); _onFingerDragMove += value; } remove { _onFingerDragMove -= value; } }
    public static event DragBeginHandler OnDragBegin { add { Run(); _onDragBegin += value; } remove { _onDragBegin -= value; } }
    public static event DragMoveHandler OnDragMove { add { Run(); _onDragMove += value; } remove { _onDragMove -= value; } }
    public static event DragMoveHandler OnTwoFingerDragMove { add { Run(); _onTwoFingerDragMove += value; } remove { _onTwoFingerDragMove -= value; } }
    public static event PinchMoveHandler OnPinchMove { add { Run(); _onPinchMove += value; } remove { _onPinchMove -= value; } }

    private static FingerGestures _instance;
    private static readonly FingerList _touches = new FingerList();
    private static readonly DefaultComponents _defaults = new DefaultComponents();
    private readonly List<int> _seen = new List<int>();

    /// <summary>
    /// Fingers down this frame, in the order they touched.
    /// </summary>
    public static IFingerList Touches
    {
        get { return _touches; }
    }

    public static DefaultComponents Defaults
    {
        get
        {
            Run();
            return _defaults;
        }
    }

    private static void Run()
    {
        if (_instance != null)
        {
            return;
        }
        var go = new GameObject("FingerGestures");
        DontDestroyOnLoad(go);
        _instance = go.AddComponent<FingerGestures>();
        _defaults.Drag = go.AddComponent<DragGestureRecognizer>();
    }

    protected void Update()
    {
        _seen.Clear();
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    Track(touch.fingerId, touch.position);
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            Vector3 mouse = Input.mousePosition;
            Track(0, new Vector2(mouse.x, mouse.y));
        }

        // Fingers not seen this frame were lifted.
        for (int i = _touches.Count - 1; i >= 0; i--)
        {
            Finger finger = _touches[i];
            if (_seen.Contains(finger.Index)) continue;
            _touches.RemoveAt(i);
            if (_onFingerUp != null) _onFingerUp(finger.Index, finger.Position, Time.time - finger.StartTime);
        }

        if (_touches.Count == 2)
        {
            Finger a = _touches[0], b = _touches[1];
            Vector2 move = ((a.Position - a.PreviousPosition) + (b.Position - b.PreviousPosition)) * 0.5f;
            float gap = Vector2.Distance(a.Position, b.Position) - Vector2.Distance(a.PreviousPosition, b.PreviousPosition);
            if (gap != 0f && _onPinchMove != null) _onPinchMove(a.Position, b.Position, gap);
            if (move != Vector2.zero && _onTwoFingerDragMove != null) _onTwoFingerDragMove((a.Position + b.Position) * 0.5f, move);
        }

        if (_onFingersUpdated != null) _onFingersUpdated();
    }

    private void Track(int index, Vector2 pos)
    {
        _seen.Add(index);
        Finger finger = null;
        for (int i = 0; i < _touches.Count; i++)
        {
            if (_touches[i].Index == index) finger = _touches[i];
        }
        if (finger == null)
        {
            finger = new Finger { Index = index, Position = pos, PreviousPosition = pos, StartPosition = pos, StartTime = Time.time };
            _touches.Add(finger);
            if (_onFingerDown != null) _onFingerDown(index, pos);
            return;
        }
        finger.PreviousPosition = finger.Position;
        finger.Position = pos;
        Vector2 delta = pos - finger.PreviousPosition;
        if (delta != Vector2.zero && _onFingerDragMove != null) _onFingerDragMove(index, pos, delta);
    }

    internal static void RaiseDragBegin(Vector2 fingerPos, Vector2 startPos)
    {
        if (_onDragBegin != null) _onDragBegin(fingerPos, startPos);
    }

    internal static void RaiseDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (_onDragMove != null) _onDragMove(fingerPos, delta);
    }
}
