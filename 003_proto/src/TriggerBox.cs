/*
 * Hides my_model when a collider tagged TriggerColliderIsGo enters and shows it again when any
 * collider leaves. On each leave it also raises LastTriggerLeave with ColliderMark, unless the
 * mark is 0.
 */
using UnityEngine;

public class TriggerBox : MonoBehaviour
{
    public int ColliderMark;
    public GameObject my_model;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "TriggerColliderIsGo")
            my_model.SetActive(false);
    }

    void OnTriggerExit(Collider other)
    {
        my_model.SetActive(true);

        if (ColliderMark != 0)
            EventSysteam.RaiseLastTriggerLeave(ColliderMark);
    }
}
