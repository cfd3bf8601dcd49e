/*
 * On wake, moves the parent to depth 500, shrinks this object to 0.3 scale and enlarges its box
 * collider. Clicking opens the join alliance popup from the main menu entry.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class UIAddAlliance : MonoBehaviour
{
    void Awake()
    {
        var parent = transform.parent;
        var localPos = parent.localPosition;
        parent.localPosition = new Vector3(localPos.x, localPos.y, 500);

        transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        //加的球的碰撞体有问题 设置为一个积的足够大的值
        var boxC = GetComponent<BoxCollider>();
        if (boxC)
        {
            boxC.size = new Vector3(500, 500, 25);
        }

        UIEventListener.Get(transform).onClick += delegate
        {
            // Clicks are ignored while a guide listed in GuideConstants.Skips is running.
            if (GuideMgr.Instance.IsGuideing && GuideConstants.Skips.Contains(GuideMgr.Instance.CurrentGuideID))
            {
                return;
            }

            DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.MainMenu;
            UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);
        };
    }
}
