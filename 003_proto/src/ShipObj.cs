/*
 * Ship scene object that opens the ship trade page with its ShipTradeData when clicked. Init keeps
 * the data only when both trade items are nonzero, and optionally places a "ShipTag" icon at the
 * ship's position. OnLateUpdate also detects clicks on that icon itself: on a left mouse press
 * with no UI under the cursor and no UI camera change in progress, it casts a ray from the city
 * camera and treats a hit on a collider named "ShipTag" in the city scene as a click. Reset clears
 * the data and destroys every "ShipTag" under CityLvTag.
 */
using UnityEngine;

public class ShipObj : SceneObj
{
    private ShipTradeData _data;
    private Transform _tipGo;
    public ShipObj(Transform trans, int id) : base(trans, id)
    {
    }

    protected override bool ObjClicked()
    {
        Log.I("scene", "click ShipObj id:{0}", Id);
        // Without data the click opens nothing but still returns true.
        if(_data != null)
        {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Ship_Trade,_data);
        }

        return true;
    }

    private void DestroyTip()
    {
        if (_tipGo != null)
        {
            _tipGo.DestroyImmediateObj();
            _tipGo = null;
        }
    }

    public void Init(ShipTradeData info,bool showIcon)
    {
        // A zero on either side means there is no trade, so both the data and any icon are
        // cleared.
        if (info.LeftTradeItem == 0 || info.RightTradeItem == 0)
        {
            _data = null;
            DestroyTip();
            return;   
        }
        _data = info;
        // Any old icon is always destroyed first, so at most one tag exists per ship.
        if (showIcon)
        {
            DestroyTip();
            _tipGo = UIMgr.Instance.AddObjectFx("ShipTag", Trans.position, 32,null,null);
            return;
        }
        else
        {
            DestroyTip();
        }
    }

    public override  void Dispose()
    {
        base.Dispose();
        DestroyTip();
    }

    public void Reset()
    {
        _data = null;
        var cityRoot = UIMgr.Instance.SceneTagRoot.Find("CityLvTag");
        var shipRoot = cityRoot.FindChild("ShipTag");
        // FindChild returns only the first match. Since DestroyImmediateObj removes it at once,
        // the loop moves on to the next tag and ends when none are left.
        while (shipRoot != null)
        {
            shipRoot.DestroyImmediateObj();
            shipRoot = cityRoot.FindChild("ShipTag");
        }
    }



    protected override void OnLateUpdate()
    {
        base.OnLateUpdate();
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }

        // The hovered object equals the UI camera's own object only when no UI widget is under the
        // cursor.
        if (UICamera.hoveredObject == UICamera.mainCamera.gameObject && !GameMgr.Instance.UICamera_is_changing)
        {
            var cRay = CitySceneMgr.Instance.MainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit cHit;
            if (Physics.Raycast(cRay, out cHit) && cHit.collider.name == "ShipTag" &&
                SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
            {
                ObjClicked();
            }
        }
    }
}
