/*
 * Fills the magic workshop window. fillContent wires the return button, the localised texts and a
 * press tip on the buff button. UpdatePanel then hands each of the five resource rows to the
 * matching MagicWorkshopRes of the current castle. MagicWorkshopRes holds a type number and
 * resource data. It writes a localised name with the output amount and a workshop output line into
 * a row's labels. The buff label shows the user's workshop buff as a percentage.
 */
using System;
using UnityEngine;

public class UiMagicWorkShop : UIBase
{
    Transform _transFood;
    Transform _transWood;
    Transform _transStone;
    Transform _transIron;
    Transform _transSilver;
    UILabel _lblBuff;
    UIButton _btnBuff;
    #region UIBase

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Magic_workshopUI");
    }
    protected override void fillContent()
    {
        Transform rtn = getChild("Top/Btn_Return");
        UIEventListener.Get(rtn).onClick = CloseWindow;

        _transFood = getChild("Grid/food");
        _transWood = getChild("Grid/wood");
        _transStone = getChild("Grid/stone");
        _transIron = getChild("Grid/iron");
        _transSilver = getChild("Grid/silver");

        _lblBuff = getElement<UILabel>("Grid/item/lbl_Name");
        _btnBuff= getElement<UIButton>("Grid/item/Btn");

        UILabel title = getElement<UILabel>("Top/Titile/lbl_Titile");
        title.text = I18N.T("mofazuofang_01");

        UILabel lbl = getElement<UILabel>("desc/Lbl");
        lbl.text = I18N.T("mofazuofang_02");

        // The press state is passed straight to ExplainTips, so the same call handles both press
        // and release.
        UIEventListener.Get(_btnBuff.gameObject).onPress = (go, state) =>
            {
                Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                // An x below zero moves 105 right and any other x moves 110 left, while y grows by
                // 35; for example, x -300 becomes -195 and x 200 becomes 90.
                tipsPostion.x = tipsPostion.x < 0 ? tipsPostion.x + 105 : tipsPostion.x - 110;
                tipsPostion.y += 35;

                UIMgr.Instance.ExplainTips(I18N.T("mofazuofang_09"), state, tipsPostion, TipDirection.Bottom2Top);
            };
        UpdatePanel();
    }

    void UpdatePanel()
    {
        var userCastleInfo = DataMgr.CurCastleInfo;
        // Without a current castle nothing is filled, and every row keeps its loaded text.
        if (userCastleInfo == null)
        {
            return;
        }

        // Each row is filled only when its resource has workshop data and the row transform was
        // found.
        if (userCastleInfo.Res_food.WorkshopRes != null && _transFood)
        {
            userCastleInfo.Res_food.WorkshopRes.Init(_transFood);
        }

        if (userCastleInfo.Res_wood.WorkshopRes != null && _transWood)
        {
            userCastleInfo.Res_wood.WorkshopRes.Init(_transWood);
        }

        if (userCastleInfo.Res_stone.WorkshopRes != null && _transStone)
        {
            userCastleInfo.Res_stone.WorkshopRes.Init(_transStone);
        }

        if (userCastleInfo.Res_iron.WorkshopRes != null && _transIron)
        {
            userCastleInfo.Res_iron.WorkshopRes.Init(_transIron);
        }

        if (userCastleInfo.Res_sliver.WorkshopRes != null && _transSilver)
        {
            userCastleInfo.Res_sliver.WorkshopRes.Init(_transSilver);
        }

        if (_lblBuff)
        {
            // A percent sign is appended to the buff value before it is formatted into the
            // localised template.
            _lblBuff.text = string.Format(I18N.T("mofazuofang_08"), DataMgr.Instance.UserData.WorkshopBuff + "%");
        }
    }
    #endregion

    void CloseWindow()
    {
        Close();
    }
}

public class MagicWorkshopRes
{
    public MagicWorkshopRes(int type, ResourceData data)
    {
        Type = type;
        Data = data;
    }

    public int Type { get; private set; }

    public ResourceData Data { get; private set; }

    /// <summary>
    /// Types 1 to 5 map to name keys; any other type gives an empty key, and Init then leaves the
    /// name label unchanged.
    /// </summary>
    string CityKey
    {
        get
        {
            switch (Type)
            {
                case 1:
                    return "mofazuofang_03";
                case 2:
                    return "mofazuofang_04";
                case 3:
                    return "mofazuofang_05";
                case 4:
                    return "mofazuofang_06";
                case 5:
                    return "mofazuofang_07";
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// A missing child label is skipped without logging; only a missing row transform is logged.
    /// </summary>
    public void Init(Transform item)
    {
        if (item)
        {
            var temp = item.FindChild("lbl_Name");
            if (temp)
            {
                var lblName = temp.GetComponent<UILabel>();
                if (lblName && !string.IsNullOrEmpty(CityKey))
                {
                    lblName.text = String.Format(I18N.T(CityKey), Data.OutputNum);
                }
            }

            temp = item.FindChild("lbl_count");
            if (temp)
            {
                var lblCount = temp.GetComponent<UILabel>();
                if (lblCount)
                {
                    lblCount.text = String.Format(I18N.T("mofazuofang_10"), Data.WorkShopOutput);
                }
            }
        }
        else
        {
            Log.ETag("workshop", "item is null");
        }
    }
}
