/*
 * Gesture recognizer base that keeps one start position and one current position per required
 * finger, in arrays sized at Start from GetRequiredFingerCount.
 */
using UnityEngine;

public abstract class MultiFingerGestureRecognizer : GestureRecognizer
{
    Vector2[] startPos;
    Vector2[] pos;

    protected Vector2[] StartPosition
    {
        get { return startPos; }
        set { startPos = value; }
    }

    protected Vector2[] Position
    {
        get { return pos; }
        set { pos = value; }
    }

    protected override void Start()
    {
        base.Start();

        OnFingerCountChanged(GetRequiredFingerCount());
    }

    /// <summary>
    /// Replaces both arrays, discarding stored positions; call it again whenever the finger count
    /// changes, since the getters index the arrays directly.
    /// </summary>
    protected void OnFingerCountChanged(int fingerCount)
    {
        StartPosition = new Vector2[fingerCount];
        Position = new Vector2[fingerCount];
    }

    public int RequiredFingerCount
    {
        get { return GetRequiredFingerCount(); }
    }

    /// <summary>
    /// An index at or beyond the finger count throws IndexOutOfRangeException.
    /// </summary>
    public Vector2 GetPosition(int index)
    {
        return pos[index];
    }

    public Vector2 GetStartPosition(int index)
    {
        return startPos[index];
    }
}
