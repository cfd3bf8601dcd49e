// Stands in for the FingerGestures plugin's DragGestureRecognizer: the one-finger drag.
using UnityEngine;

/// <summary>
/// One-finger drag: once the finger has moved MoveTolerance pixels from where it touched, it
/// raises FingerGestures.OnDragBegin and then OnDragMove for every move until the finger lifts.
/// Switching the component off stops the drag events.
/// </summary>
public class DragGestureRecognizer : AveragedGestureRecognizer
{
    public float MoveTolerance = 5f;

    private bool _dragging;

    protected override void OnBegin(FingerGestures.IFingerList touches)
    {
        StartPosition = touches[0].StartPosition;
        Position = touches[0].Position;
        _dragging = false;
        OnMove(touches);
    }

    protected override void OnMove(FingerGestures.IFingerList touches)
    {
        Vector2 pos = touches[0].Position;
        Vector2 delta = pos - Position;
        Position = pos;
        if (!_dragging)
        {
            if (Vector2.Distance(pos, StartPosition) < MoveTolerance)
            {
                return;
            }
            _dragging = true;
            FingerGestures.RaiseDragBegin(pos, StartPosition);
            delta = pos - StartPosition;
        }
        if (delta != Vector2.zero)
        {
            FingerGestures.RaiseDragMove(pos, delta);
        }
    }

    protected override void OnEnd()
    {
        _dragging = false;
    }
}
