/*
 * Shows an upgrade panel for one magic card: it clones the card's object into its own grid,
 * animates it into place, and checks whether tower level, card fragments and magic dust meet the
 * requirements for the next level. fillContent runs InitFields to find every widget, then
 * ShowCardInfo to build the clone, fill page one and start the help-button countdown. With
 * card_State above zero the first button opens page two, which compares the current and next-level
 * stats from the magic_exp config, and its button sends an upgrade request; otherwise the first
 * button sends an unlock request directly. Server events swap in new card data and replay an
 * effect, or re-run the requirement checks, and closing tweens the clone back before the panel
 * closes.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#endregion

public class UICardsUpGrade : UIBase
{
    /// <summary>
    /// Asset name requested from the "ui.ab" bundle in Open.
    /// </summary>
    private readonly string UIAssetName = "CardsUpGradeUI";

    /// <summary>
    /// Card currently shown. It is replaced by ShowUpgradeEffect whenever an upgrade event arrives,
    /// so every later lookup reads the new level.
    /// </summary>
    private MagicCard info;
    /// <summary>
    /// Combined result of the three requirement checks. CheckCondition resets it to true and each
    /// failing check clears it, so it is true only when all three pass.
    /// </summary>
    private bool isComfirm_Up = true;

    private Transform m_cardGrid;
    private GameObject m_LevelUp_Panel;
    protected UILabel m_lbl_MagicLevel;

    private GameObject m_MagicLevel;
    private UISprite m_spr_MagicComfirm;
    private UIButton m_magicLevel_tips_info;
    private UILabel m_lbl_MagicAdditionBuff;
    private UILabel m_lbl_MagicUpdateAdditionBuff;

    private GameObject m_ResCount;
    private UISprite m_spr_ResIcon;
    private UISprite m_spr_ResComfirm;
    private UILabel m_lbl_ResCount;
    private UILabel _lblCardPower;
    private UILabel _lblCardPower2;
    private UIButton m_Res_tips_info;

    private GameObject m_StarsCount;
    private UISprite m_spr_StarsComfirm;
    private UILabel m_lbl_StarsCount;
    private UIButton m_Stars_tips_info;


    private UILabel m_lbl_titel;

    private GameObject m_Update_info;
    private Transform m_cardlevel;
    private Transform m_ReadTime;
    private Transform m_KeepTime;
    private Transform m_Attribute;

    private UIButton m_btn_Upgrade0;    
    private UILabel m_lbl_Upgrade0;
    private UIButton m_btn_Upgrade1;
    private UIButton m_btn_Goto;
    private UILabel m_lbl_Upgrade1;
    private UILabel m_lbl_Goto;

    private UIButton m_Help;
    private UILabel m_lbl_Help;

    private UIButton m_btn_Close;
    private UISprite m_spr_bg;


    private Transform postarget;
    private Transform postarget1;
    /// <summary>
    /// Seconds left on the help countdown. updateHelpTime decrements it once per second.
    /// </summary>
    private int time_count;
    private int fragmentcont;
    private int magicLevel;
    /// <summary>
    /// Set by ShowCardInfo and cleared by ClosePage. While it is set, fillContent does nothing, so
    /// the card clone is never built twice for one opening.
    /// </summary>
    private bool isOpend = false;
    /// <summary>
    /// Set once the card is at max level. It makes OnUpGradeCard1 close the panel instead of
    /// sending a request, and it picks the max-level branch of Init_Page2_Info.
    /// </summary>
    private bool isMax_Level = false;

    private Transform m_card;
    /// <summary>
    /// Card state taken before the latest upgrade event. ShowEffect reads it before
    /// ShowUpgradeEffect overwrites it, so the animation matches the state the card was in.
    /// </summary>
    private int m_card_state;

    private Transform m_Unlock_Effect;
    private GameObject m_Upgrade_Effect;

    /// <summary>
    /// Set to 1 on page one and 2 on page two. Update_Card_count refreshes the page-two button only
    /// when this is 2.
    /// </summary>
    private int m_Upgrade_Model = 1;


    public UICardsUpGrade()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // onLoadRes is the callback once the asset has loaded.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    public override void ClickReturnBack()
    {
        // The panel closes through the animated OnClosePanel path only when IsMax() returns true.
        if (!IsMax()) return;
        OnClosePanel();
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    /// <summary>
    /// Each listener here has a matching removal in removeEventListener. Any new event must be
    /// added to both lists, or the handler stays registered after the panel closes.
    /// </summary>
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<MagicCard>(ECoreEventType.EID_ShowUpgradeEffect, ShowUpgradeEffect);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Send_Help_Success, Send_Help_Success);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Update_Card_count_E, Update_Card_count);
    }


    protected override void fillContent()
    {
        // Stops a repeat fillContent from calling InitFields and cloning the card a second time.
        if (isOpend == true) return;
        InitFields();
        ShowCardInfo(GetArgData<MagicCard>());
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<MagicCard>(ECoreEventType.EID_ShowUpgradeEffect, ShowUpgradeEffect);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Send_Help_Success, Send_Help_Success);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Update_Card_count_E, Update_Card_count);
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        // The destroyed object is the source card object that the panel cloned, not the clone
        // itself.
        if (info != null && info.go)
            info.go.DestroyImmediateObj();
        base.Dispose();
    }


    private void InitFields()
    {
        m_Unlock_Effect = getChild("FX_UI023");
        m_Upgrade_Effect = getChild("Card_Combining").gameObject;

        m_cardGrid = getChild("cardgrid");

        m_LevelUp_Panel = getChild("MagicLevel").gameObject;

        m_MagicLevel = getChild("MagicLevel/MagicLevel").gameObject;
        m_spr_MagicComfirm = m_MagicLevel.transform.FindChild("spr_Comfirm").GetComponent<UISprite>();
        m_lbl_MagicLevel = m_MagicLevel.transform.FindChild("lbl_Level").GetComponent<UILabel>();
        m_magicLevel_tips_info = m_MagicLevel.transform.FindChild("Box").GetComponent<UIButton>();
        // Press handler for the tower-level box is intentionally empty, so pressing it shows no
        // tip.
        UIEventListener.Get(m_magicLevel_tips_info).onPress = (GameObject go, bool state) =>
        {
        };
        m_lbl_MagicAdditionBuff = getChild("MagicLevel/MagicAdditionBuff/lbl_Level").GetComponent<UILabel>();
        SetText("MagicLevel/MagicAdditionBuff/bg/Lbl", "magic_tips_02");
        m_lbl_MagicUpdateAdditionBuff = getElement<UILabel>("UpdateInfo/MagicAdditionBuff/lbl_Level");

        // 右侧属性
        m_ResCount = getChild("MagicLevel/ResCount").gameObject;
        _lblCardPower = getElement<UILabel>("MagicLevel/cardPower");
        _lblCardPower2 = getElement<UILabel>("UpdateInfo/cardPower");
        m_spr_ResIcon = m_ResCount.transform.FindChild("spr_Icon").GetComponent<UISprite>();
        m_spr_ResComfirm = m_ResCount.transform.FindChild("spr_Comfirm").GetComponent<UISprite>();
        m_lbl_ResCount = m_ResCount.transform.FindChild("lbl_Count").GetComponent<UILabel>();
        m_Res_tips_info = m_ResCount.transform.FindChild("Box").GetComponent<UIButton>();
        UIEventListener.Get(m_Res_tips_info).onPress = (GameObject go, bool state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("magic_name_58"), state, m_magicLevel_tips_info.transform.position, TipDirection.Bottom2Top,
                false, new Vector2(20f, 10f), false);
        };

        m_StarsCount = getChild("MagicLevel/StarsCount").gameObject;
        m_spr_StarsComfirm = m_StarsCount.transform.FindChild("spr_Comfirm").GetComponent<UISprite>();
        m_lbl_StarsCount = m_StarsCount.transform.FindChild("lbl_Count").GetComponent<UILabel>();
        m_Stars_tips_info = m_StarsCount.transform.FindChild("Box").GetComponent<UIButton>();
        // 魔法之尘
        UIEventListener.Get(m_Stars_tips_info).onPress = (GameObject go, bool state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("magic_name_57"), state, m_magicLevel_tips_info.transform.position,
                TipDirection.Bottom2Top, false, new Vector2(20f, 10f), false);
        };


        // 更新界面的属性
        m_lbl_titel = getChild("lbl_MaxLv").GetComponent<UILabel>();
        m_lbl_titel.text = I18N.T("magic_name_1");

        m_Update_info = getChild("UpdateInfo").gameObject;

        m_cardlevel = m_Update_info.transform.FindChild("CardLevel");
        // 等级

        var des = getElement<UILabel>(m_cardlevel, "lbl_des");
        des.color = Color.white;
        // NGUI color markup: the text between [D4AC8C] and [-] takes that hex color. The other
        // description labels below use the same wrapper.
        des.text = string.Format("[{0}]{1}[-]", "D4AC8C", I18N.T("magic_name_43"));

        // 施放时间
        m_ReadTime = m_Update_info.transform.FindChild("ReadTime");
        des = getElement<UILabel>(m_ReadTime, "lbl_des");
        des.color = Color.white;
        des.text = string.Format("[{0}]{1}[-]", "D4AC8C", I18N.T("magic_name_44"));

        // 持续时间
        m_KeepTime = m_Update_info.transform.FindChild("KeepTime");
        des = getElement<UILabel>(m_KeepTime, "lbl_des");
        des.color = Color.white;
        des.text = string.Format("[{0}]{1}[-]", "D4AC8C", I18N.T("magic_name_45"));

        // 效果属性
        m_Attribute = m_Update_info.transform.FindChild("Attribute");
        des = getElement<UILabel>(m_Attribute, "lbl_des");
        des.color = Color.white;
        des.text = string.Format("[{0}]{1}[-]", "D4AC8C", I18N.T("magic_name_46"));

        //帮助
        m_Help = getChild("btn_Help").GetComponent<UIButton>();
        m_Help.transform.FindChild("lbl_des").GetComponent<UILabel>().text = I18N.T("magic_name_36");
        m_lbl_Help = m_Help.transform.FindChild("lbl_time").GetComponent<UILabel>();

        m_btn_Upgrade0 = getChild("btn_Upgrade0").GetComponent<UIButton>();
        m_lbl_Upgrade0 = m_btn_Upgrade0.transform.FindChild("Label").GetComponent<UILabel>();

        m_btn_Upgrade1 = getChild("btn_Upgrade1").GetComponent<UIButton>();
        m_lbl_Upgrade1 = m_btn_Upgrade1.transform.FindChild("Label").GetComponent<UILabel>();

        m_btn_Goto = getChild("btn_Upgrade1/btn_Goto").GetComponent<UIButton>();
        m_lbl_Goto = m_btn_Goto.transform.FindChild("Label").GetComponent<UILabel>();
        // The goto button sits under btn_Upgrade1, so it is shown and hidden together with that
        // button.
        m_lbl_Goto.text = I18N.T("march_management_8");

        postarget = getChild("Cardspos");
        postarget1 = getChild("Cardspos1");
        m_btn_Close = getChild("btn_Close").GetComponent<UIButton>();
        m_spr_bg = getChild("btn_Close").GetComponent<UISprite>();

        SetButtonClickEvent(m_btn_Upgrade0, OnUpGradeCard0);
        SetButtonClickEvent(m_btn_Upgrade1, OnUpGradeCard1);
        SetButtonClickEvent(m_btn_Goto, OnUpGradeCard2);
        SetButtonClickEvent(m_Help, Send_Help);
        SetButtonClickEvent(m_btn_Close, OnClosePanel);

        // The render-queue setup is delayed by 0.4 s instead of run here. It reads
        // m_spr_bg.drawCall, which is used only after that delay.
        Invoke("Set_m_Upgrade_Effect_RedQ", 0.4f);
    }

    private void ShowCardInfo(MagicCard minfo)
    {
        info = minfo;
        m_card_state = info.card_State;
        // The card is cloned at the source card's position and rotation. The original stays where
        // it was, and the clone is what this panel animates.
        m_card = info.go.InstantiateObj(info.go.transform.position, info.go.transform.rotation);
        m_card.gameObject.AddComponent<UICardsItem>().Init(info);
        m_card.gameObject.layer = 9;
        // Only direct children move to layer 9. Deeper descendants keep their own layer.
        for (int i = 0; i < m_card.transform.childCount; i++)
        {
            m_card.transform.GetChild(i).gameObject.layer = 9;
        }
        m_card.GetComponent<BoxCollider>().DestroyComponent();
        // The clone starts in the grid at scale 0.32. Over 2 s it scales to 0.85 while it moves to
        // postarget over 1.5 s with an easeOutBack curve.
        UIUsefulTool.SetGridChild_noPosition(m_card, m_cardGrid, 0.32f, true);
        iTween.ScaleTo(m_card.gameObject, new Vector3(0.85f, 0.85f, 0.85f), 2f);
        Hashtable ht = new Hashtable();
        ht.Add("easeType", iTween.EaseType.easeOutBack);
        ht.Add("time", 1.5f);
        ht.Add("position", postarget.position);
        iTween.MoveTo(m_card.gameObject, ht);
        isOpend = true;

        m_spr_ResIcon.spriteName = FGetTableValue.GetMagicProperty(info.rarity);

        // The 2 s delay starts the ping-pong motion only after the 2 s intro scale tween has
        // finished.
        Init_Page1_info(2f);

        // Remaining help time, based on when the countdown was last stored. For example, with
        // Magic_help_time 28800 stored 100.7 s of game time ago, this gives 28800 − 100 = 28700.
        time_count = DataMgr.Instance.Magic_help_time -
                     Mathf.FloorToInt(Time.time - DataMgr.Instance.Magic_GameRunTime);
        // The help button stays disabled and black until updateHelpTime reaches zero and the
        // league conditions pass.
        m_Help.enabled = false;
        m_Help.defaultColor = Color.black;
        InvokeRepeating("updateHelpTime", 0, 1f);
    }


    private void Init_Page1_info(float delay_Time)
    {
        Invoke("pingpongTransform", delay_Time);
        // maxlv is read as text from the skill table and parsed, so a non-numeric value throws. A
        // card at or above it shows only the max-level title and buttons and skips the requirement
        // checks.
        if (info.level >= int.Parse(FGetTableValue.Get_magic_skill_Str(info.id, "maxlv")))
        {
            m_LevelUp_Panel.SetActive(false);

            m_lbl_Upgrade0.text = I18N.T("29");
            m_lbl_Upgrade1.text = I18N.T("magic_btn_4");

            isMax_Level = true;
            m_lbl_titel.gameObject.SetActive(true);
            return;
        }
        Update_Page1_Info();
    }

    /// <summary>
    /// 得到属性百分比
    /// </summary>
    private double GetPercentage(int level)
    {
        // Config rows are keyed by card id times 1000 plus level. Card 12 at level 3 reads row
        // 12003.
        int id = info.id*1000 + level;
        int passive_value = int.Parse(ConfigMgr.Instance.getValue(id, "passive_value", "magic_exp"));
        // Multiplying by 100 and dividing by 10000 divides by 100. A passive_value of 250 gives
        // 2.5, rounded to four decimals.
        double Percentage = Math.Round((double) (passive_value*100f/10000f), 4);
        return Percentage;
    }

    /// <summary>
    /// 得到描述
    /// </summary>
    private string GetDesc(int level)
    {
        int id = info.id*1000 + level;
        // The translated text is used as a format string, so it must contain {0} for the
        // percentage. The color wrapper added before Format has no braces, so it does not affect
        // the formatting.
        string Describe = ConfigMgr.Instance.getValue(id, "passive", "magic_exp");
        Describe = I18N.T(Describe);
        Describe = string.Format("[{0}]{1}[-]", "D4AC8C", Describe);

        double Percentage = GetPercentage(level);
        Describe = string.Format(Describe, Percentage);
        return Describe;
    }

    /// <summary>
    /// 检测法师塔等级条件
    /// </summary>
    private void CheckTowerLevel()
    {
        // Uses the highest-level magic building. With none found, the required level is compared
        // against 0, so any tower_level above 0 fails.
        CityBuildInfo towerinfo = DataMgr.CurCastleInfo.BuildData.GetHighestLvBuild(BuildingType.btype_magic);
        if (towerinfo == null)
        {
            Log.ETag("magic", "查找不到法师塔的信息");
            magicLevel = 0;
        }
        else
        {
            // A tower at BuildLv 5 that is still upgrading counts as level 4.
            magicLevel = towerinfo.BuildLv;
            // 如果是升级中,则检测下一等级(预升级到id的时候,可以继续)
            if (towerinfo.State == buildState.updating)
                --magicLevel;
        }

        // The requirement label is built before the comparison. Only its color and the tick or
        // cross sprite depend on whether the tower level is met.
        string Tower_Level = string.Format(I18N.T("magic_name_2"), info.tower_level);
        if (magicLevel >= info.tower_level)
        {
            m_spr_MagicComfirm.spriteName = "pro_gou";
            m_lbl_MagicLevel.text = string.Format("[{0}]{1}[-]", "00F600", Tower_Level);
        }
        else
        {
            m_spr_MagicComfirm.spriteName = "pro_cha";
            m_lbl_MagicLevel.text = string.Format("[{0}]{1}[-]", "FF2200", Tower_Level);
            isComfirm_Up = false;
        }

        m_lbl_MagicAdditionBuff.color = Color.white;
        m_lbl_MagicAdditionBuff.text = GetDesc(info.level);
    }

    /// <summary>
    /// 检测碎片数量
    /// </summary>
    private void CheckHasEnoughCards()
    {
        // Each "have/need" label, such as "3/5", uses the 00F600 color with the pro_gou sprite
        // when met. Otherwise it uses FF2200 with pro_cha and clears isComfirm_Up.
        fragmentcont = ItemMgr.Instance.GetHaveCountByItemID_CardItem(info.id);
        if (fragmentcont >= info.item)
        {
            m_lbl_ResCount.text = string.Format("[{0}]{1}/{2}[-]", "00F600", fragmentcont, info.item);
            m_spr_ResComfirm.spriteName = "pro_gou";
        }
        else
        {
            m_lbl_ResCount.text = string.Format("[{0}]{1}/{2}[-]", "FF2200", fragmentcont, info.item);
            m_spr_ResComfirm.spriteName = "pro_cha";
            isComfirm_Up = false;
        }
    }

    /// <summary>
    /// 检测魔法之尘数量
    /// </summary>
    private void CheckHasEnoughStars()
    {
        if (DataMgr.Instance.UserData.MagicDust >= info.Stars)
        {
            m_lbl_StarsCount.text =
                string.Format("[{0}]{1}/{2}[-]", "00F600", DataMgr.Instance.UserData.MagicDust, info.Stars);
            m_spr_StarsComfirm.spriteName = "pro_gou";
        }
        else
        {
            m_lbl_StarsCount.text =
                string.Format("[{0}]{1}/{2}[-]", "FF2200", DataMgr.Instance.UserData.MagicDust, info.Stars);
            m_spr_StarsComfirm.spriteName = "pro_cha";
            isComfirm_Up = false;
        }
    }


    /// <summary>
    /// 检测升级条件
    /// </summary>
    private bool CheckCondition()
    {
        // This must run before the three checks, because they can only clear the flag. Without it,
        // a failure from an earlier call would stick.
        isComfirm_Up = true;
        CheckTowerLevel();
        CheckHasEnoughCards();
        CheckHasEnoughStars();
        return isComfirm_Up;
    }

    private string GetCardPowerText(string power, string power2 = null)
    {
        if (power2 != null)
        {
            // With both values it shows the current power plus the difference. For "120" and "150"
            // the suffix reads "(+30)". Both strings are parsed as ints, so non-integer config
            // values throw.
            string tips = "[{3}]{0} {1}[-] [{4}](+{2})[-]";
            return string.Format(tips, I18N.T("magic_tips_01"), power, int.Parse(power2) - int.Parse(power), "D4AC8C",
                "00F600");
        }
        else
        {
            string tips = "[{2}]{0} {1}[-]";
            return string.Format(tips, I18N.T("magic_tips_01"), power, "D4AC8C");
        }
    }

    /// <summary>
    /// 更新右侧的资源状态
    /// </summary>
    private void Update_Page1_Info()
    {
        _lblCardPower.color = Color.white;
        // A card at level 0 is not unlocked yet, so it also shows the gain from reaching level 1.
        // Cards at level 1 or above show only their current power here.
        if (info.level != 0)
        {
            string power = ConfigMgr.Instance.getValue(info.id*1000 + info.level, "power_add", "magic_exp");
            _lblCardPower.text = GetCardPowerText(power);
        }
        else
        {
            string power =
                ConfigMgr.Instance.getValue(info.id*1000 + info.level, "power_add", "magic_exp");
            string power2 =
                ConfigMgr.Instance.getValue(info.id*1000 + info.level + 1, "power_add", "magic_exp");
            _lblCardPower.text = GetCardPowerText(power, power2);
        }

        // Stops before the checks at max level, matching the early return in Init_Page1_info.
        if (info.level >= int.Parse(FGetTableValue.Get_magic_skill_Str(info.id, "maxlv")))
        {
            return;
        }
        CheckCondition();
        // With card_State above zero both buttons read I18N "28", and the first button opens page
        // two. Otherwise both read magic_btn_1, the help button is hidden, and the first button is
        // moved to a fixed position.
        if (info.card_State > 0)
        {
            m_lbl_Upgrade0.text = I18N.T("28");
            m_lbl_Upgrade1.text = I18N.T("28");
        }
        else
        {
            m_lbl_Upgrade0.text = I18N.T("magic_btn_1");
            m_lbl_Upgrade1.text = I18N.T("magic_btn_1");
            m_Help.gameObject.SetActive(false);
            m_btn_Upgrade0.transform.localPosition = new Vector3(0, -476, -71);
            // Only the locked path toggles the button here; for owned cards the check is applied
            // on the second page instead.
            if (!isComfirm_Up)
                m_btn_Upgrade0.isEnabled = false;
            else
                m_btn_Upgrade0.isEnabled = true;
        }
    }

    private void Init_Page2_Info()
    {
        // Page two swaps which of the two buttons is shown and replaces the requirement panel with
        // the stat comparison. Updata_Page reverses each of these changes.
        m_Help.gameObject.SetActive(false);
        m_btn_Upgrade0.gameObject.SetActive(false);
        m_btn_Upgrade1.gameObject.SetActive(true);

        m_LevelUp_Panel.SetActive(false);
        m_Update_info.SetActive(true);

        // isComfirm_Up here still holds the result from the last Update_Page1_Info call, because
        // page two does not re-run the checks.
        if (!isComfirm_Up)
        {
            m_btn_Upgrade1.isEnabled = false;
        }
        else
        {
            m_btn_Upgrade1.isEnabled = true;
        }

        m_card.GetComponent<UICardsItem>().Show_UpdateInfo();

        _lblCardPower2.color = Color.white;
        if (isMax_Level)
        {
            // At max level there is no next-level row, so every stat shows only its current value.
            string power =
                ConfigMgr.Instance.getValue(info.id*1000 + info.level, "power_add", "magic_exp");
            _lblCardPower2.text = GetCardPowerText(power);

            // 未升级(容错)
            m_cardlevel.FindChild("lbl_count").GetComponent<UILabel>().text =
                string.Format("[{1}]{0}(Max)[-]", info.level, "D4AC8C");
            // 施放时间
            m_ReadTime.FindChild("lbl_count").GetComponent<UILabel>().text =
                string.Format("[{1}]{0}[-]", info.wait_time.Convert_time(), "D4AC8C");
            // 持续时间
            m_KeepTime.FindChild("lbl_count").GetComponent<UILabel>().text =
                string.Format("[{1}]{0}[-]", info.keep_time.Convert_time(), "D4AC8C");
            m_Attribute.gameObject.SetActive(false);

            m_lbl_MagicUpdateAdditionBuff.color = Color.white;
            m_lbl_MagicUpdateAdditionBuff.text = GetDesc(info.level);
        }
        else
        {
            string power =
                ConfigMgr.Instance.getValue(info.id*1000 + info.level, "power_add", "magic_exp");
            string power2 =
                ConfigMgr.Instance.getValue(info.id*1000 + info.level + 1, "power_add", "magic_exp");
            _lblCardPower2.text = GetCardPowerText(power, power2);

            // id is the current-level row and id2 the next-level row. For card 12 at level 3 these
            // are 12003 and 12004.
            int id = info.id*1000 + info.level;
            int id2 = info.id*1000 + info.level + 1;
            // 更新后的信息

            // 等级
            m_cardlevel.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[{2}]{0}[-] [{1}](+1)[-]",
                info.level,
                "00F600", "D4AC8C");
            // 施放时间
            string change = ConfigMgr.Instance.getValue(id2, "is_transform", "magic_exp");
            // Wait time is shown as a reduction, so the difference is current minus next. A
            // current 60 and a next 50 display "(-10)".
            int difvalue = info.wait_time - int.Parse(ConfigMgr.Instance.getValue(id2, "wait", "magic_exp"));
            string difvalueStr = difvalue.ToString();
            if (change == "1")
                difvalueStr = difvalue.Convert_time();
            if (difvalue == 0)
            {
                m_ReadTime.FindChild("lbl_count").GetComponent<UILabel>().text =
                    string.Format("[{1}]{0}[-]",
                        info.wait_time.Convert_time(), "D4AC8C");
            }
            else
            {
                m_ReadTime.FindChild("lbl_count").GetComponent<UILabel>().text =
                    string.Format("[{3}]{0}[-] [{1}](-{2})[-]", info.wait_time.Convert_time(),
                        "00F600", difvalueStr, "D4AC8C");
            }

            // 持续时间
            int difvalue2 =
                int.Parse(ConfigMgr.Instance.getValue(id2, "keep", "magic_exp")) - info.keep_time;
            string difvalueStr2 = difvalue2.ToString();
            if (change == "1")
                difvalueStr2 = difvalue2.Convert_time();
            if (difvalue2 == 0)
            {
                m_KeepTime.FindChild("lbl_count").GetComponent<UILabel>().text =
                    string.Format("[{1}]{0}[-]",
                        info.keep_time.Convert_time(), "D4AC8C");
            }
            else
            {
                m_KeepTime.FindChild("lbl_count").GetComponent<UILabel>().text =
                    string.Format("[{3}]{0}[-] [{1}](+{2})[-]", info.keep_time.Convert_time(),
                        "00F600", difvalueStr2, "D4AC8C");
            }
            //  效果属性


            float keep_value =
                float.Parse(ConfigMgr.Instance.getValue(id2, "attribute_display", "magic_exp"));
            if (keep_value != 0)
            {
                // change_value comes from the current-level row, while keep_value comes from the
                // next row.
                float changevalue =
                    float.Parse(ConfigMgr.Instance.getValue(id, "change_value", "magic_exp"));
                string keep_value_str = keep_value.ToString();
                string changevalueStr = changevalue.ToString();
                if (change == "1")
                {
                    keep_value_str = ((int) keep_value).Convert_time();
                    if (changevalue < 0)
                    {
                        // Convert_time is applied to the positive amount and the minus sign added
                        // in front. For -30 this gives "-" followed by the formatted 30. The int
                        // cast applies before the multiplication.
                        changevalueStr = string.Format("-{0}", ((int) changevalue*-1).Convert_time());
                    }
                    else
                    {
                        changevalueStr = ((int) changevalue).Convert_time();
                    }
                }
                // Positive changes get an explicit "+". Negative strings already carry their "-",
                // so that branch adds only the parentheses. A zero change shows no difference.
                if (changevalue > 0)
                {
                    m_Attribute.FindChild("lbl_count").GetComponent<UILabel>().text =
                        string.Format("[{3}]{0}[-] [{1}](+{2})[-]", keep_value_str, "00F600", changevalueStr, "D4AC8C");
                }
                else if (changevalue < 0)
                {
                    m_Attribute.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format(
                        "[{3}]{0}[-] [{1}]({2})[-]", keep_value_str, "00F600", changevalueStr, "D4AC8C");
                }
                else
                {
                    m_Attribute.FindChild("lbl_count").GetComponent<UILabel>().text =
                        string.Format("[{1}]{0}[-]",
                            keep_value_str, "D4AC8C");
                }
            }
            else
            {
                m_Attribute.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("[{1}]{0}[-]",
                    I18N.T("player_guide_10"),
                    "D4AC8C");
            }
            // 属性描述栏

            string tips = "[{0}]{1}[-]";
            string tips2 = "(+{0})";
            // The gain between levels, formatted to two decimals. Going from 2.5 to 3.0 shows
            // "(+0.50)" after the current description.
            double percentage = GetPercentage(info.level + 1) - GetPercentage(info.level);
            string str = Convert.ToDouble(percentage).ToString("0.00");
            string tips2str = string.Format(tips, "00F600", string.Format(tips2, str));


            m_lbl_MagicUpdateAdditionBuff.color = Color.white;
            m_lbl_MagicUpdateAdditionBuff.text = GetDesc(info.level) + tips2str;
        }
    }

    /// <summary>
    /// Page two's only requirement-dependent widget is its button, so refreshing page two only
    /// updates that button's enabled state.
    /// </summary>
    private void Update_Page2_info()
    {
        if (!isComfirm_Up)
        {
            m_btn_Upgrade1.isEnabled = false;
        }
        else
        {
            m_btn_Upgrade1.isEnabled = true;
        }
    }


    /// <summary>
    /// 帮助更新时间
    /// </summary>
    private void updateHelpTime()
    {
        time_count--;
        // At zero, the help button is enabled only when help_amount is not "0", the player is in a
        // league, and the league level reaches union_level. The label is then set to a fixed text
        // and the repeating call stops, whatever the outcome.
        if (time_count <= 0)
        {
            if (FGetTableValue.Get_magic_skill_Str(info.id, "help_amount") != "0" &&
                DataMgr.Instance.LeagueData.SelfLeagueID != 0 &&
                DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel >=
                int.Parse(FGetTableValue.Get_magic_skill_Str(info.id, "union_level")))
            {
                m_Help.enabled = true;
                m_Help.defaultColor = Color.white;
            }
            m_lbl_Help.text = string.Format("[F3F7C2]{0}[-]", "08:00:00");
            CancelInvoke("updateHelpTime");
        }
        else if (time_count > 0)
        {
            // Any positive remainder redraws the countdown label in red.
            time_count.Convert_time_color(m_lbl_Help, Color.red);
        }
    }

    private void Updata_Page()
    {
        // At level 1 or below, the panel closes right after the effect instead of returning to
        // page one. CancelInvoke first stops the help countdown and any pending ping-pong.
        if (info.level <= 1)
        {
            CancelInvoke();
            Close();
            return;
        }
        m_Upgrade_Effect.SetActive(false);
        m_Unlock_Effect.SetActive(false);


        m_Update_info.SetActive(false);
        m_Help.gameObject.SetActive(true);

        m_btn_Upgrade0.gameObject.SetActive(true);
        m_btn_Upgrade1.gameObject.SetActive(false);

        m_LevelUp_Panel.SetActive(true);

        // The clone is refreshed from the new info before page one is rebuilt, and the 0.5 s delay
        // restarts the ping-pong motion sooner than the intro's 2 s.
        m_card.GetComponent<UICardsItem>().UpdateInfo(info, true);
        Init_Page1_info(0.5f);
        m_Upgrade_Model = 1;
    }

    private void Update_Card_count(CoreEvent<int> e)
    {
        // The event carries a card id. Counts for other cards are ignored.
        int id = e.Data;

        Log.DTag("magic", "Update_Card_count id:{0}", id);
        if (id == info.id)
        {
            Log.ETag("magic", "Update_Card_count succ,model:{0}", m_Upgrade_Model);
            // Re-runs the requirement checks against the new fragment count. Page two's button is
            // also refreshed only while that page is showing.
            Update_Page1_Info();
            if (m_Upgrade_Model == 2)
            {
                Update_Page2_info();
            }
        }
    }

    private void Send_Help()
    {
        NetMgr.Instance.UINetMagicMsg.Send_Card_Help_Request(info.id);
    }

    private void Send_Help_Success(CoreEvent<bool> e)
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("union_help_14"), true);
        // The countdown restarts at 28800 and is stored in DataMgr along with the current game
        // time. A later ShowCardInfo then works out the same remaining time.
        DataMgr.Instance.Magic_help_time = 28800;
        DataMgr.Instance.Magic_GameRunTime = Time.time;
        time_count = 28800;
        m_Help.enabled = false;
        m_Help.defaultColor = Color.black;
        // The previous repeating call was cancelled when the countdown reached zero, so restarting
        // here does not double the tick rate.
        InvokeRepeating("updateHelpTime", 0, 1f);
    }

    private void OnUpGradeCard0()
    {
        // With card_State above zero this only switches to page two, and the request is sent later
        // from btn_Upgrade1. Otherwise the button is disabled and the unlock request goes out at
        // once.
        if (info.card_State > 0)
        {
            m_Upgrade_Model = 2;
            Init_Page2_Info();
        }
        else
        {
            m_btn_Upgrade0.isEnabled = false;
            OnUpGradeCard1();
        }
    }

    private void OnUpGradeCard1()
    {
        if (isMax_Level)
        {
            OnClosePanel();
        }
        else
        {
            // The ping-pong is stopped even if the request is not sent. After a failed check the
            // card stops moving until Updata_Page restarts it.
            CancelInvoke("pingpongTransform");
            // Nothing is sent when a requirement is unmet. The button is disabled only after a
            // request goes out, which stops a second send before the response arrives.
            if (isComfirm_Up)
            {
                if (info.card_State > 0)
                {
                    NetMgr.Instance.UINetMagicMsg.SendMagic_Skill_UpgradeRequest(info.id);
                }
                else
                {
                    NetMgr.Instance.UINetMagicMsg.SendMagic_Skill_UnlockRequest(info.id);
                }
                m_btn_Upgrade1.isEnabled = false;
            }
        }
    }

    private void OnUpGradeCard2()
    {
        NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Request(0, true);
    }

    private void ShowUpgradeEffect(CoreEvent<MagicCard> e)
    {
        // The existing go reference is copied onto the new data, so ClosePage and Dispose still
        // reach the same source object.
        e.Data.go = info.go;
        info = e.Data;
        iTween.Stop(m_card.gameObject);
        // ShowEffect must run before m_card_state is updated, so the branch it takes reflects the
        // state before this upgrade.
        ShowEffect();
        m_card_state = info.card_State;
    }

    // 摆动cards位置
    private void pingpongTransform()
    {
        Hashtable ht = new Hashtable();
        ht.Add("easeType", iTween.EaseType.linear);
        ht.Add("loopType", "pingPong");
        ht.Add("time", 4f);
        ht.Add("position", postarget1.position);
        iTween.MoveTo(m_card.gameObject, ht);
    }

    private void Remove_Lock_bg()
    {
        m_card.transform.FindChild("spr_Lock_bg").gameObject.SetActive(false);
    }

    private void ShowEffect()
    {
        // Upgrading blocks touch for 1.8 s and refreshes the page when the block ends. Unlocking
        // blocks touch for 3.6 s, spins the grid, and after 1.5 s attaches the unlock effect to
        // the clone and hides its lock sprite. The lock background is removed at 3.6 s and the
        // page refreshes at 3.8 s.
        if (m_card_state > 0)
        {
            UIMgr.Instance.BlockingScreenTouch(1.8f);
            m_Upgrade_Effect.transform.position = m_card.transform.position;
            m_Upgrade_Effect.SetActive(true);
            Invoke("Updata_Page", 1.8f);
        }
        else
        {
            UIMgr.Instance.BlockingScreenTouch(3.6f);
            m_cardGrid.GetComponent<TweenRotation>().enabled = true;
            TimerMgr.Instance.AddTimer(() =>
            {
                // Skips the attach step if the effect object has already been destroyed, for
                // example after the panel closed during the delay.
                if (m_Unlock_Effect == null)
                {
                    return false;
                }
                UIUsefulTool.SetGridChild(m_Unlock_Effect, m_card.transform, 1.6f, new Vector3(15, 63, 0), true);
                m_Unlock_Effect.transform.FindChild("FX_break").SetMaterialRenderQueue_Sort(2);

                m_card.transform.FindChild("spr_Lock").gameObject.SetActive(false);
                return false;
            }, 1.5f, 0f, 0f);
            Invoke("Updata_Page", 3.8f);
            Invoke("Remove_Lock_bg", 3.6f);
        }
    }

    private void Set_m_Upgrade_Effect_RedQ()
    {
        // Puts the effect two queue slots above the close button's sprite draw call, and a fixed
        // 4500 on the guang0 child. The effect is then hidden until ShowEffect needs it.
        m_Upgrade_Effect.transform.SetMaterialRenderQueue(m_spr_bg.drawCall.renderQueue + 2);
        m_Upgrade_Effect.transform.FindChild("guang0").SetMaterialRenderQueue(4500);
        m_Upgrade_Effect.SetActive(false);
    }

    private void OnClosePanel()
    {
        m_LevelUp_Panel.SetActive(false);
        m_Update_info.SetActive(false);
        m_btn_Upgrade0.gameObject.SetActive(false);
        m_btn_Upgrade1.gameObject.SetActive(false);
        m_Help.gameObject.SetActive(false);
        m_btn_Close.gameObject.SetActive(false);
        // Cancels every pending Invoke on this panel, including the help countdown and scheduled
        // page refreshes, before the exit tween starts.
        CancelInvoke();
        iTween.ScaleTo(m_card.gameObject, new Vector3(0.32f, 0.32f, 1), 0.3f);
        // The clone moves back only if the source object still exists. Either way it shrinks to
        // 0.32 over 0.3 s, and ClosePage runs once that tween ends.
        if (info.go)
        {
            iTween.MoveTo(m_card.gameObject, info.go.transform.position, 0.3f);
        }
        Invoke("ClosePage", 0.3f);
    }

    private void ClosePage()
    {
        // Clearing isOpend lets a later opening run fillContent again. The source card object is
        // then destroyed before the panel closes.
        isOpend = false;
        if (info != null && info.go)
            info.go.DestroyImmediateObj();
        Close();
    }
}
