/*
 * Base MonoBehaviour that subscribes to FingerGestures.OnFingersUpdated while enabled and passes
 * each update to the subclass's OnUpdate with the current FingerGestures.Touches list.
 */
using UnityEngine;

public abstract class FGComponent : MonoBehaviour
{
    public delegate void EventDelegate<T>(T source) where T : FGComponent;

    protected virtual void Awake()
	{
    }

    protected virtual void Start()
	{
    }

    protected virtual void OnEnable()
	{
        // Overrides of OnEnable or OnDisable must call the base so the subscription stays paired.
        FingerGestures.OnFingersUpdated += FingerGestures_OnFingersUpdated;
    }

    protected virtual void OnDisable()
	{
        FingerGestures.OnFingersUpdated -= FingerGestures_OnFingersUpdated;
    }

    void FingerGestures_OnFingersUpdated()
	{
    	OnUpdate( FingerGestures.Touches );
    }

    // Called when the finger set has been updated
    protected abstract void OnUpdate( FingerGestures.IFingerList touches );
}
