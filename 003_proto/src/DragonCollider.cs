/*
 * Handles taps on the landed dragon's collider. The press position is stored, and on release the
 * dragon gift page opens unless a guide is running, the pointer moved beyond UIMgr's TouchOffset,
 * or the hovered UI object is not the main camera. The page also needs both dragon boxes from
 * TickMgr. Each failed check is logged and returns without opening anything.
 */
using UnityEngine;
public class DragonCollider : MonoBehaviour
{
    private Vector3 MouseDownPos;

    void OnMouseDown()
    {
        MouseDownPos = Input.mousePosition;

        Log.W("DragonFly OnMouseDown:{0}",MouseDownPos);
    }

    void OnMouseUp()
    {
        Log.W("DragonFly OnMouseUp Enter");

        if (GuideMgr.Instance.IsGuideing)
        {
            Log.W("DragonFly OnMouseUp GuideMgr.Instance.IsGuideing=true");
            return;
        }
        if (GuideMgr.Instance.IsGuideing && GuideMgr.Instance.IsMaskCenter)
        {
            Log.W("DragonFly OnMouseUp GuideMgr.Instance.IsMaskCenter=true");
            return;
        }

        //位移距离大于某一偏移量时，不执行
        if (Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset)
        {
            Log.W("DragonFly OnMouseUp Vector3.Distance(Input.mousePosition, MouseDownPos) > UIMgr.Instance.TouchOffset Down:{0},Up:{1}", MouseDownPos, Input.mousePosition);
            return;
        }

        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject)
        {
            // The gift page opens only once TickMgr holds both the magic and the gold box;
            // otherwise each missing piece is logged separately below.
            if (TickMgr.Instance && TickMgr.Instance.dragonMagicBox != null && TickMgr.Instance.dragonGoldBox != null)
            {
                UIMgr.Instance.Open(EUIPage.UI_Dragon_Gift);
            }
            else
            {
                if (TickMgr.Instance == null)
                    Log.W("DragonFly OnMouseUp TickMgr.Instance == null");
                else
                {
                    if (TickMgr.Instance.dragonMagicBox == null)
                        Log.W("DragonFly TickMgr.Instance.dragonMagicBox == null");
                    if (TickMgr.Instance.dragonGoldBox == null)
                        Log.W("DragonFly TickMgr.Instance.dragonGoldBox==null");
                }
                Log.W("OnMouseUp TickMgr 还没有获取到相关的巨龙数据 ");
            }
        }
        else
        {
            Log.W("DragonFly OnMouseUp UICamera.hoveredObject != UICamera.mainCamera.gameObject");
        }
    }
}
