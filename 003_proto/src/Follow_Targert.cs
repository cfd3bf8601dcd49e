/*
 * Keeps this object at its target's position every frame and destroys it once the target is gone.
 * It mirrors the active state of the target's modlePos child onto all of its own children.
 */
using UnityEngine;

public class Follow_Targert : MonoBehaviour
{
    public Transform target;
    public GameObject m_modlePos;
    private bool _state = true;
    void Update()
    {
        if (target == null)
        {
            UnityEngine.UnityEngineExtends.DestroyObj(transform);
            return;
        }

        if (target != null && m_modlePos == null)
        {

            m_modlePos = target.FindChild("modlePos").gameObject;
        }



        // _state holds the last state applied, so children are toggled only when modlePos changes,
        // not on every frame.
        if (!m_modlePos.activeSelf && _state)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                gameObject.transform.GetChild(i).gameObject.SetActive(false);
            }
            _state = false;
        }
        else if (m_modlePos.activeSelf && !_state)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                gameObject.transform.GetChild(i).gameObject.SetActive(true);
            }
            _state = true;
        }

        gameObject.transform.position = target.position;
    }
}
