/*
 * Destroys its own object when LastTriggerLeave carries a mark equal to ColliderMark. Every
 * listener with that mark goes at the same time.
 */
using UnityEngine;

public class TriggerCollider : MonoBehaviour
{
    public int ColliderMark;

    private void Awake()
    {
        EventSysteam.LastTriggerLeave += LastTriggerLeaveFunc;
    }

    public void OnDestroy()
    {
        EventSysteam.LastTriggerLeave -= LastTriggerLeaveFunc;
    }

    private void LastTriggerLeaveFunc(int mark)
    {
        if (mark == ColliderMark)
            transform.DestroyObj();
    }
}
