// Stands in for the FingerGestures plugin's GestureRecognizer, the base of its recognizers (AveragedGestureRecognizer
// and MultiFingerGestureRecognizer, which the project keeps in 003_proto/src, build on it).
/// <summary>
/// Base of the gesture recognizers: each frame it looks at the fingers that are down. A gesture
/// starts when exactly the required number of fingers is down, moves while that holds and ends
/// when it no longer does.
/// </summary>
public abstract class GestureRecognizer : FGComponent
{
    public bool IsActive { get; private set; }

    protected abstract int GetRequiredFingerCount();

    protected override void OnUpdate(FingerGestures.IFingerList touches)
    {
        if (touches.Count == GetRequiredFingerCount())
        {
            if (!IsActive)
            {
                IsActive = true;
                OnBegin(touches);
            }
            else
            {
                OnMove(touches);
            }
        }
        else if (IsActive)
        {
            IsActive = false;
            OnEnd();
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (IsActive)
        {
            IsActive = false;
            OnEnd();
        }
    }

    protected abstract void OnBegin(FingerGestures.IFingerList touches);
    protected abstract void OnMove(FingerGestures.IFingerList touches);
    protected abstract void OnEnd();
}
