/*
 * Tracks a press on the flag point. It cancels when a drag leaves the object named flagPoint, and
 * on release over that object in the city scene, with NGUI's hovered object being the UI camera
 * itself, it opens the reserve-service page and resets every castle's call-up flag.
 */
using UnityEngine;
//属性：战旗创建移动处理
public class flagPointTouch : MonoBehaviour
{
    bool Istouch;
    //input,检测鼠标按下或放开或拖拽
    public void OnMouseDown()
    {
        Istouch = true;
    }
    public void OnMouseDrag() {

        if (!Istouch) return;
        Ray ray = Director.Instance.ScreenPointToRay(CameraType.MainCamera,Input.mousePosition);
        RaycastHit hit;
        // Dragging onto another collider, or onto empty space, clears Istouch, so the later
        // release does nothing.
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.name != "flagPoint")
            {
                Istouch = false;
                return;
            }
        }
        else
        {
            Istouch = false;
            return;
        }

    }
    public void OnMouseUp() {
        if (!Istouch) return;

        Ray ray = Director.Instance.ScreenPointToRay(CameraType.MainCamera, Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.name == "flagPoint"
                 && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City && UICamera.hoveredObject == UICamera.mainCamera.gameObject) //有unity ngui代码
            {
                UIMgr.Instance.Open(EUIPage.UI_ReserveService);
                // The reset runs after the page opens, so the next reserve response can mark
                // castles that are calling up.
                reserveServiceMgr.Instance.SetCallupingState();//打开ui界面后，设置可征召状态
            }
        }
    }
}
