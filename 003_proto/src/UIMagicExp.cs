/*
 * Shows the city's magic level and the player's magic dust against the dust needed for the next
 * level, and lets the player spend it to level up. InitFields wires up the labels, tips, buttons
 * and effects, then Update_info and Calculate_Position read the level and dust from DataMgr to set
 * the text, the button state and the height of a progress effect. Pressing the add button sends a
 * level-up request. The success event stores the new level and, after a short delay, refreshes the
 * display and plays the level-up effects. Closing cancels those delayed calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMagicExp : UIBase
{

    readonly string UIAssetName = "MagicExpUI";
    int Need_Stars;
    UILabel m_lbl_Level;
    UILabel m_lbl_Stars;
    Transform m_Effect_Top;
    /// <summary>
    /// Local y range of m_Effect_Top: Top_pos marks a full bar and Buttom_pos an empty one, so the
    /// bar spans 277 units.
    /// </summary>
    float Top_pos = 164f;
    float Buttom_pos = -113f;
    float cur_pos;
    GameObject m_Effect_bottleUp;
    UIButton m_Btn_SendStrength_Devour;
    UIButton m_Btn_Back;

    int cur_level;
    Transform m_Effect_Up;
    Transform m_Effect_FX_magic01;
    Transform btn_StarsTips;

    public override void Open(UIData uidata, object data = null)
    {

        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
        // Must pair with removeEventListener using the same handler, so a closed panel stops
        // receiving level-up results.
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Strength_Devour_Success, Strength_Devour_Success);
    }

    protected override void fillContent()
    {
        InitFields();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Strength_Devour_Success, Strength_Devour_Success);
    }

    protected override void afterFillContent()
    {
        NetMgr.Instance.UINetMagicMsg.Get_Card_Help_Info_Request();
    }
    public override void Dispose()
    {
        m_Effect_Top = null;
        m_lbl_Level = null;
        m_Btn_SendStrength_Devour = null;
        m_Btn_Back = null;
        btn_StarsTips = null;
        base.Dispose();
    }

    void InitFields()
    {
        (getChild("BlackBg/lbl_Title").GetComponent<UILabel>()).text = I18N.T("magic_name_3");
        m_lbl_Level = this.getChild("Lv_Grid/lbl_Num").GetComponent<UILabel>();
        m_lbl_Stars = this.getChild("StarsCount/lbl_Num").GetComponent<UILabel>();
        m_Effect_Top = getChild("Level/FX_UI029");
        btn_StarsTips = getChild("StarsCount/Box");
        // 碎片详细信息Tips提示
        UIEventListener.Get(btn_StarsTips).onPress = (go, state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("magic_name_57"), state, btn_StarsTips.transform.position, TipDirection.Bottom2Top, false, new Vector2(20f, 21f), false);
        };
        this.getChild("Btn_Add/Label").GetComponent<UILabel>().text = I18N.T("magic_btn_3");
        m_Btn_Back = getChild("BlackBg/Btn_Back").GetComponent<UIButton>();
        m_Btn_SendStrength_Devour = getChild("Btn_Add").GetComponent<UIButton>();
        m_Effect_bottleUp = getChild("Level/FX_UpLvUI2").gameObject;
        // A higher render queue draws later, so the bottle effect at 3300 renders over FX_magic01
        // at 3299.
        m_Effect_bottleUp.transform.SetMaterialRenderQueue(3300);
        m_Effect_bottleUp.SetActive(false);
        // Shared effect taken from KindomSceneMgr, placed at world x and z of zero at the height
        // of the level label.
        m_Effect_Up = KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName14];
        m_Effect_Up.transform.position = new Vector3(0, m_lbl_Level.transform.position.y, 0);
        m_Effect_FX_magic01 = getChild("Level/FX_magic01");
        m_Effect_FX_magic01.SetMaterialRenderQueue(3299);

        SetButtonClickEvent(m_Btn_Back, OnClosePanel);
        SetButtonClickEvent(m_Btn_SendStrength_Devour, Send_Strength_Devour);
        UIEventListener.Get(this.getElement<Transform>("Lv_Grid/Btn_Help")).onPress = (go, state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("help_btn_tips_002"), state, new Vector2(187f, -237f), false);
        };
        Init();
    }
    public override void ClickReturnBack()
    {
        OnClosePanel();
    }
    void Init()
    {

        Update_info();
        Calculate_Position();
    }
    void Update_info()
    {
        cur_level = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level;
        // int.Parse throws if the config value is not an integer; this value is the dust needed at
        // the current level.
        Need_Stars = int.Parse(ConfigMgr.Instance.getValue(cur_level, "exp", "magic_power"));
        m_lbl_Level.text = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level.ToString();
        // Shows dust over need, e.g. 30/100; the add button is enabled only when dust reaches the
        // need.
        m_lbl_Stars.text = DataMgr.Instance.UserData.MagicDust.ToString() + "/" + Need_Stars.ToString();
        if (DataMgr.Instance.UserData.MagicDust >= Need_Stars)
        {
            Enable_Btn();
        }
        else
        {
            Disable_Btn();
        }
    }
    void Enable_Btn()
    {
        m_Btn_SendStrength_Devour.isEnabled = true;
    }
    void Disable_Btn()
    {
        m_Btn_SendStrength_Devour.isEnabled = false;
    }
    void Calculate_Position()
    {
        if (DataMgr.Instance.UserData.MagicDust >= Need_Stars)
        {
            m_Effect_Top.localPosition = new Vector3(m_Effect_Top.localPosition.x, Top_pos, m_Effect_Top.localPosition.z);
        }
        else
        {
            // Maps dust/need linearly onto the range, e.g. 50 of 100 gives 0.5 * 277 - 113 = 25.5.
            // A Need_Stars of zero with non-negative dust takes the full branch, so this division
            // is not reached.
            cur_pos = ((float)DataMgr.Instance.UserData.MagicDust / (float)Need_Stars) * (Top_pos - Buttom_pos) + Buttom_pos;
            m_Effect_Top.localPosition = new Vector3(m_Effect_Top.localPosition.x, cur_pos, m_Effect_Top.localPosition.z);
        }
    }

    void Send_Strength_Devour()
    {
        // Disabling first keeps repeated clicks from sending more requests; only a later
        // Update_info call can enable the button again.
        Disable_Btn();
        NetMgr.Instance.UINetMagicMsg.Send_Magic_Level_Up_Request();
    }
    void Strength_Devour_Success(CoreEvent<int> info)
    {
        DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level = info.Data;
        // Invoke calls methods by name, so renaming Update_info or Show_Lv_Up_Effect breaks these
        // calls and the CancelInvoke calls in OnClosePanel.
        Invoke("Update_info", .2f);
        Invoke("Show_Lv_Up_Effect", .2f);
    }
    private void Show_Lv_Up_Effect()
    {
        // Turning the effects off before on makes them enable again even if they are still active,
        // so each level-up replays them.
        m_Effect_bottleUp.SetActive(false);
        m_Effect_Up.SetActive(false);
        m_Effect_bottleUp.SetActive(true);
        m_Effect_Up.SetActive(true);
        // Uses Need_Stars as last set by Update_info; unlike Calculate_Position, a partial bar is
        // tweened over one second instead of snapped.
        if (DataMgr.Instance.UserData.MagicDust >= Need_Stars)
        {
            m_Effect_Top.localPosition = new Vector3(m_Effect_Top.localPosition.x, Top_pos, m_Effect_Top.localPosition.z);
        }
        else
        {
            cur_pos = ((float)DataMgr.Instance.UserData.MagicDust / (float)Need_Stars) * (Top_pos - Buttom_pos) + Buttom_pos;
            TweenPosition.Begin(m_Effect_Top.gameObject, 1f, new Vector3(m_Effect_Top.localPosition.x, cur_pos, m_Effect_Top.localPosition.z));
        }
    }
    void OnClosePanel()
    {
        // Pending delayed calls are cancelled so they do not touch the panel after Close.
        CancelInvoke("Update_info");
        CancelInvoke("Show_Lv_Up_Effect");
        Close();
    }
}
