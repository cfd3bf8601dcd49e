/*
 * Spawns the same stone and arrow effects as AloneModel, but from a child object. It reads effect
 * names and EffectParent from the parent's AloneModel and attaches each effect to that parent, so
 * the parent must carry an AloneModel component.
 */
using UnityEngine;

public class EffEvent:MonoBehaviour
{
    //投石特效

    void launchFunc()
    {
        GameObject obj = Instantiate(Resources.Load(MarchMgr.Instance.EffectPath + transform.parent.GetComponent<AloneModel>().Stone_EffectName)) as GameObject;
        // The effect is parented before it is positioned, so the copied local position is relative
        // to the parent.
        obj.transform.parent = transform.parent.transform;
        obj.transform.localPosition = transform.parent.GetComponent<AloneModel>().EffectParent.localPosition;

        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = new Quaternion();
    }
    //箭头发射
    void ArrowShoot()
    {
        GameObject obj = Instantiate(Resources.Load(MarchMgr.Instance.EffectPath + transform.parent.GetComponent<AloneModel>().Arrow_EffectName)) as GameObject;
        obj.transform.parent = transform.parent.transform;
        obj.transform.localPosition = transform.parent.GetComponent<AloneModel>().EffectParent.localPosition;

        obj.transform.localScale = Vector3.one;
        obj.transform.localRotation = new Quaternion();
    }
}
