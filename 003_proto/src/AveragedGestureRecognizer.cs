/*
 * Abstract gesture recognizer base that tracks one start position and one current position, and
 * reports the inspector-set RequiredFingerCount as the number of fingers it needs.
 */
using UnityEngine;

public abstract class AveragedGestureRecognizer : GestureRecognizer
{
    public int RequiredFingerCount = 1;

    Vector2 startPos = Vector2.zero;
    Vector2 pos = Vector2.zero;

    protected override int GetRequiredFingerCount()
    {
        return RequiredFingerCount;
    }

    public Vector2 StartPosition
    {
        get { return startPos; }
        protected set { startPos = value; }
    }

    public Vector2 Position
    {
        get { return pos; }
        protected set { pos = value; }
    }
}
