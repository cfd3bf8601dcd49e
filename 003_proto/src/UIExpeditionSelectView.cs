/*
 * Lists the places a march can set out from and acts on the player's pick. afterFillContent asks
 * the controller for data, which comes back as EXPEDITION_GET_DATA and becomes one grid row per
 * entry. Each row object is named with its marchID, the key used to find the entry on click.
 * Picking the castle row (marchID 0) runs the ExpeditionInfo source action and broadcasts
 * EXPEDITION_MARCH, which closes this view and the detail view; any other row opens the detail
 * view for that march.
 */
using System;
using UnityEngine;

public class UIExpeditionSelectView : UIBase
{
    private UIGrid grid;
    private Transform prefab;
    private ExpeditionInfo pInfo;
    private UIExpeditionSelectMediator data;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata,data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Battle_pop");
    }

    protected override void fillContent()
    {
        base.fillContent();

        pInfo = GetArgData<ExpeditionInfo>();

        Transform mask = getChild("Mask");
        UIEventListener.Get(mask).onClick = () => { CloseWindow(); };

        grid = getElement<UIGrid>("ListPanel/Grid");
        prefab = getChild("Item");
        // Hidden template; rows are cloned from it in OnGetExpeditionData.
        prefab.gameObject.SetActive(false);

        getElement<UILabel>("Lbl_title").text = I18N.T("march_continue_1");
    }

    private void CloseWindow()
    {
        Close();
    }


    protected override void afterFillContent()
    {
        base.afterFillContent();
        // The controller dispatches its result synchronously from inside this call.
        GameMgr.Instance.ExpeditionSelectController.SendRequest(pInfo.PreInfo);
    }

    protected override void addEventListener()
    {
        base.addEventListener();

        EventMgr.Instance.AddEventListener<bool>((int)ExpeditionEvent.EXPEDITION_MARCH, OnSendExpeditionMarch);
        EventMgr.Instance.AddEventListener<UIExpeditionSelectMediator>((int)ExpeditionEvent.EXPEDITION_GET_DATA, OnGetExpeditionData);
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();
        EventMgr.Instance.RemoveEventListener<bool>((int)ExpeditionEvent.EXPEDITION_MARCH, OnSendExpeditionMarch);
        EventMgr.Instance.RemoveEventListener<UIExpeditionSelectMediator>((int)ExpeditionEvent.EXPEDITION_GET_DATA, OnGetExpeditionData);
    }

    private void OnSendExpeditionMarch(CoreEvent<bool> arg)
    {
        CloseWindow();
    }

    public override void Dispose()
    {
        base.Dispose();

        if(data != null)
        {
            // The mediator is a shared instance, so this also empties the list it hands to the
            // next request.
            data.Datas.Clear();
        }
    }

    private void OnGetExpeditionData(CoreEvent<UIExpeditionSelectMediator> arg)
    {
        if (grid == null || arg == null) return;

        data = arg.Data;

        if (arg.Data != null && arg.Data.Datas != null && arg.Data.Datas.Count > 0)
        {
            var list = arg.Data.Datas;
            int max = list.Count;
            Transform item = null;

            for (int i = 0; i < max; i++)
            {
                item = UnityEngineExtends.InstantiateObj(prefab);

                if (item == null)
                {
                    Log.E("OnGetExpeditionData 预制克隆失败");
                    continue;
                }

                // The first row is the castle, which the mediator always adds first, so its
                // Icon_Line is hidden.
                if(i == 0)
                {
                    var icon = getChild(item.transform, "Icon_Line");
                    icon.gameObject.SetActive(false);
                }

                SetInfo(item.transform, list[i]);
                UIUsefulTool.SetGridChild(item, grid.transform, true);
            }

            grid.Reposition();
            grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            
        }else
            Log.E("OnGetExpeditionData 参数异常,不能为空");

       // The guide step starts whether or not any rows were built.
       GuideConstants.Start("2001", (int)GuideEvent.EXPEDITION_DATA);
    }

    private void SetInfo(Transform go, UIExpeditionSelectMediator.ExpeditionData info)
    {
        // The row name is the key ClickBtn matches; the castle row gets "0", and duplicate ids
        // would all resolve to the first entry.
        go.name = info.MarchInfo.marchID.ToString();
        getElement<UILabel>(go, "Lbl_num").text = UIUsefulTool.FormatKXYPos(info.Pos.x, new Vctor2(info.Pos.y, info.Pos.z));
        // The localized format is filled with the distance, and "KM" is appended after it.
        getElement<UILabel>(go, "Lbl_info").text = string.Format("{0}KM", string.Format(I18N.T("march_continue_3"), info.Distance));
       
        if(info.MarchInfo.marchID != 0)
        {
            getElement<UISprite>(go, "Icon_picture").spriteName = "Icon_Zhuzha";
        }

        var castle = DataMgr.CurCastleInfo;

        // A row whose packed position matches the current castle shows the castle's name; the rest
        // share a generic label.
        if(info.Pos.x == castle.KingID && info.Pos.y == castle.Pos.x && info.Pos.z == castle.Pos.y)
        {
            getElement<UILabel>(go, "Lbl_name").text = castle.Name;
        }
        else
        {
            getElement<UILabel>(go, "Lbl_name").text = I18N.T("march_continue_2");
        }

        UIEventListener.Get(go).onClickTransform = ClickBtn;
        UIEventListener.Get(go).onPress = PressBtn;
    }

    private void PressBtn(GameObject go, bool pressed)
    {
        // Shows the selection highlight only while the row is held.
        getChild(go.transform, "bg_select").gameObject.SetActive(pressed);
    }

    private void ClickBtn(Transform go)
    {
        if (data == null || data.Datas == null)
        {
            Log.E("驻扎地安信息异常,不能为空");
            return;
        }

        var idx = data.Datas.FindIndex(new Predicate<UIExpeditionSelectMediator.ExpeditionData>((UIExpeditionSelectMediator.ExpeditionData item) =>
        {
            return item.MarchInfo.marchID.ToString() == go.name;
        }));

        if(idx < 0)
        {
            Log.E("没有找到相对应的队列信息,MarchId:{0}", go.name);
            return;
        }
        Log.D(data.Datas[idx].Pos + ":" + data.Datas[idx].Distance);
        if(data.Datas[idx].MarchInfo.marchID == 0)
        {
            pInfo.DoSrcAction(); 
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)ExpeditionEvent.EXPEDITION_MARCH, true));

              
        }
        else
        {
            // Replaces the request's MarchInfo with the chosen march before the detail view reads
            // it.
            pInfo.PreInfo.MarchInfo = data.Datas[idx].MarchInfo;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Expedition_Select_Detail, pInfo.PreInfo);
        }
    }
}
