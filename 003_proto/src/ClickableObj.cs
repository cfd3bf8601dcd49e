/*
 * Scene object bound to a BoxCollider that calls a stored callback with stored arguments when
 * clicked, detecting clicks itself each late update by raycasting from the city camera.
 */
using UnityEngine;

public class ClickableObj : SceneObj
{
    /// <summary>
    /// collier must be non-null, since its transform is read before the body runs.
    /// </summary>
    public ClickableObj(BoxCollider collier, int id, System.Action<object[]> callback, params object[] arg) : base(collier.transform, id)
    {
        _callback = callback;
        _arg = arg;
    }

    private readonly System.Action<object[]> _callback;
    private readonly object[] _arg;

    protected override bool ObjClicked()
    {
        if (_callback != null)
            _callback(_arg);
        return true;
    }

    private float _dur = 1f;
    public void Init()
    {

    }

    private void OnClicked()
    {
        // _dur starts at 1, so the first click passes; later clicks within 0.25 seconds of the
        // last accepted one are dropped.
        if (_dur > 0.25f)
        {
            _dur = 0f;
            ObjClicked();
        }
    }

    protected override void OnLateUpdate()
    {
        _dur += Time.deltaTime;
        base.OnLateUpdate();
        if (!Input.GetMouseButtonDown(0))
            return;
        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject && !GameMgr.Instance.UICamera_is_changing)
        {
            var ray = CitySceneMgr.Instance.MainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Raycast reports the nearest hit, so another collider in front of this one blocks the
            // click; clicks count only in the city scene.
            if (Physics.Raycast(ray, out hit) && hit.collider == Trans.collider && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
            {
                OnClicked();
            }
        }
    }
}
