/*
 * Drives one hero row in the hero list. It localizes the fixed captions, then shows the hero's
 * name, state, clickable coordinates, portrait, level and skill icons, and sends its buttons to
 * hero screens through HeroMgr and UIMgr. Each handler first writes this row's HeroID into
 * HeroMgr.Instance.CurrentHeroID, so the screen it opens can tell which hero was picked. Renaming
 * spans two static EventSysteam events: the rename button marks this row as selected and shows the
 * shared reHeroName panel, and a later Hero_Rename event updates only that row. Subscriptions made
 * in Awake are removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// 英雄在城内时显示的item
/// </summary>
public class HrItem_noraml : MonoBehaviour
{
    #region 变量

    /// <summary>
    /// Filled from HeroInfo.heroCity by UIHeroList.SetNoramlItemInfo.
    /// </summary>
    public uint CityID;

    /// <summary>
    /// Set from the hero's ID by UIHeroList; every click handler copies it into
    /// HeroMgr.Instance.CurrentHeroID.
    /// </summary>
    public int HeroID;

    public string SelfName;

    public UILabel LB_heroName; //角色名字

    public UILabel LB_state;    //角色状态
    public UILabel LB_XYZ;      //角色坐标

    //英雄操作按钮
    public GameObject
                                CheakSkillButton, //技能按钮
                                CheakArmesButton, //装备
                                HeroInfoButton;   //角色信息

    public UISprite HeroIcon;

    public UILabel HeroLv;

    public UIButton changeName;

    public GameObject reHeroName;

    /// <summary>
    /// True only between this row's rename click and the next Hero_Rename event. Every row receives
    /// that static event, so this flag keeps the new name off the other rows.
    /// </summary>
    private bool selectHero = false;

    #region 三国志相关

    public GameObject CoatofarmsGroup; //装备icons面板

    public UILabel CoatofarmsLable; //他的称号

    public UILabel nameLable;

    // 名称

    public UILabel stateLable;

    // 状态

    public UILabel wenzhangLable;

    // 装备

    public UILabel skillLable;

    // 英雄技能

    public UILabel buttonLeft_lable;

    // 技能

    public UILabel buttonLeft_center;

    // 属性

    public UILabel buttonLeft_right;

    // 详细信息

    public UIButton BtnView;

    public List<UISprite> armesGroup = new List<UISprite>();

    public List<UISprite> SkillIconGroup = new List<UISprite>();

    /// <summary>
    /// Skill icons keyed by 1-based slot, so SkillIconGroup[0] becomes key 1. These keys match the
    /// slot keys of the dictionary passed to ShowSkillIcon.
    /// </summary>
    private readonly Dictionary<int, UISprite> IconGroup = new Dictionary<int, UISprite>();

    #endregion 三国志相关

    #endregion 变量

    #region event

    private void Awake()
    {
        // Clamped so that the job title UIHeroList writes here cannot overflow the label's bounds.
        CoatofarmsLable.overflowMethod = UILabel.Overflow.ClampContent;
        UIEventListener.Get(CheakSkillButton.transform).onClick = CheakSkillButtonFunc;
        UIEventListener.Get(CheakArmesButton.transform).onClick = CheakArmesButtonFunc;
        UIEventListener.Get(HeroInfoButton.transform).onClick = HeroInfoButtonFunc;
        // A click on the portrait opens the same hero-info screen as the info button.
        UIEventListener.Get(HeroIcon.gameObject).onClick = HeroInfoButtonFunc;
        // These are static events; OnDestroy removes both handlers so that a destroyed row is not
        // invoked.
        EventSysteam.CloseHeroReNameUI += CloseHeroReNameUIFunc;
        EventSysteam.Hero_Rename += Hero_RenameFunc;
        selectHero = false;
        if (BtnView)
        {
            // Cleared first so that ClickBtnView is the only delegate attached to the button.
            BtnView.onClick.Clear();
            BtnView.onClick.Add(new EventDelegate(ClickBtnView));
        }

        changeName.onClick.Add(new EventDelegate(() =>
        {
            HeroMgr.Instance.CurrentHeroID = HeroID;
            // Finds the HeroInfo with this row's ID, which supplies the face, name and level shown
            // in the rename panel.
            HeroMgr.Instance.CurrentHeroInfo = HeroMgr.Instance.heroGroup.Find(x => x.heroID == HeroID);
            selectHero = true;
            HeroReName reName = reHeroName.GetComponent<HeroReName>();
            // Empties any text left from an earlier rename before the panel is shown.
            reName.m_Input.value = string.Empty;
            reName.SetHeroUIShow(HeroMgr.Instance.CurrentHeroInfo.heroFace, HeroMgr.Instance.CurrentHeroInfo.heroName, HeroMgr.Instance.CurrentHeroInfo.heroLevel.ToString());
            reHeroName.SetActive(true);
        }));
        SetLanguageShow();
        // The job group starts hidden, and the title defaults to the "map_3" text until
        // SetNoramlItemInfo writes a non-empty job name.
        CoatofarmsGroup.SetActive(false);
        CoatofarmsLable.text = I18N.T("map_3");
    }

    private void ClickBtnView()
    {
        UIMgr.Instance.Open(EUIPage.UI_UIHeroPostSet);
    }

    private void SetLanguageShow()
    {
        nameLable.text = I18N.T("hero_2");
        stateLable.text = I18N.T("hero_3");
        wenzhangLable.text = I18N.T("suit_jobneed_03");
        skillLable.text = I18N.T("hero_5");
        buttonLeft_lable.text = I18N.T("hero_11");
        buttonLeft_center.text = I18N.T("hero_12");
        buttonLeft_right.text = I18N.T("hero_13");
    }

    /// <summary>
    /// 查看技能
    /// </summary>
    private void CheakSkillButtonFunc()
    {
        HeroMgr.Instance.CurrentHeroID = HeroID;
        UIMgr.Instance.Open(EUIPage.UI_HeroSkill);
        UIMgr.Instance.Close(EUIPage.UI_HeroList);
    }

    /// <summary>
    /// 查看装备
    /// </summary>
    private void CheakArmesButtonFunc()
    {
        // Records the selected hero only; no screen is opened here.
        HeroMgr.Instance.CurrentHeroID = HeroID;
    }

    /// <summary>
    /// 查看英雄信息
    /// </summary>
    private void HeroInfoButtonFunc()
    {
        HeroMgr.Instance.CurrentHeroID = HeroID;
        HeroMgr.Instance.CurrentHeroName = SelfName;
        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo);
        UIMgr.Instance.Close(EUIPage.UI_HeroList);
        // Closes the hero list and the more-menu so that only the info screen stays open.
        UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
        // 打开英雄信息时再发英雄装备、属性。
        HeroMgr.Instance.ReqHeroEquip(HeroMgr.Instance.CurrentHeroID);
        // Both requests target the same hero, because CurrentHeroID was just set to HeroID.
        HeroMgr.Instance.ReqHeroProperty(HeroID);
        // Keeps the last HeroInfo whose ID matches; if none matches, CurrentHeroInfo keeps its
        // previous value.
        foreach (HeroInfo c in HeroMgr.Instance.heroGroup)
        {
            if (c.heroID == HeroID)
            {
                HeroMgr.Instance.CurrentHeroInfo = c;
            }
        }
    }

    #endregion event

    #region 显示文字

    /// <summary>
    /// 设置文字内容
    /// </summary>
    /// <param name="HName">角色名字</param>
    /// <param name="state">状态</param>
    /// <param name="XYZ">坐标</param>
    /// <param name="isShowXYZ"></param>
    public void SetLableShowInfo(string HName, string state, string XYZ, bool isShowXYZ)
    {
        LB_heroName.text = HName;
        LB_state.text = state;
        if (isShowXYZ)
        {
            LB_XYZ.gameObject.SetActive(true);
            // Wraps the text in NGUI underline markup. ClickPos parses the coordinates back out of
            // this exact text, tags included.
            LB_XYZ.text = "[u]" + XYZ + "[/u]";
            // Reassigned on every call, so the label keeps a single click handler.
            UIEventListener.Get(LB_XYZ.gameObject).onClick = ClickPos;
        }
        else
        {
            LB_XYZ.gameObject.SetActive(false);
        }
    }

    private void ClickPos()
    {
        string text = LB_XYZ.text;
        // Example: "[u]K:12 X:300 Y:450[/u]" yields region 12, x 300 and y 450. Any other format
        // fails to match.
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"\[u\]K:(\d+)\sX:(\d+)\sY:(\d+)");
        if (regex.IsMatch(text))
        {
            System.Text.RegularExpressions.Match m = regex.Match(text);
            int region = int.Parse(m.Groups[1].Value);
            int x = int.Parse(m.Groups[2].Value);
            int y = int.Parse(m.Groups[3].Value);

            // Navigates to the parsed region and tile.
            UnityEngine.UnityEngineExtends.Click_Btn_GotoTar(region, new Vctor2(x, y), false);
        }
        else
        {
            // On a mismatch the label text is logged and no navigation happens.
            Log.ETag("hero", "坐标格式错误," + text);
        }
    }

    private void SetIconPos()
    {
        if (SkillIconGroup != null && SkillIconGroup.Count > 0)
        {
            for (int i = 0; i < SkillIconGroup.Count; i++)
            {
                // Dictionary.Add throws on a key that already exists, so this fill expects to run
                // once per row instance.
                IconGroup.Add(i + 1, SkillIconGroup[i]);
            }
        }
    }

    /// <summary>
    /// 显示技能图标
    /// </summary>
    /// <param name="m_SkillGroup"></param>
    public void ShowSkillIcon(Dictionary<int, HeroMgr.skillStruct> m_SkillGroup)
    {
        SetIconPos();
        // If slot 2 or 3 has no skill, clicking that slot's frame shows a locked-slot notice. This
        // requires icons under keys 2 and 3, which means at least three entries in SkillIconGroup.
        if (!m_SkillGroup.ContainsKey(2))
        {
            Transform mSide = IconGroup[2].transform.parent.FindChild("Cs_sp02_side");
            if (mSide)
            {
                UIEventListener.Get(mSide).onClick = delegate { UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_4")); };
            }
        }
        if (!m_SkillGroup.ContainsKey(3))
        {
            Transform mSide = IconGroup[3].transform.parent.FindChild("Cs_sp03_side");
            if (mSide)
            {
                UIEventListener.Get(mSide).onClick = delegate { UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_5")); };
            }
        }
        foreach (var v in m_SkillGroup)
        {
            // Looks up the icon sprite name in the "hero_skill" config table by the skill's ID.
            string str = ConfigMgr.Instance.getTable("hero_skill")[m_SkillGroup[v.Key].skillID.ToString()]["icon"];
            IconGroup[v.Key].spriteName = str;
            // A skill whose isEffect is 0 has its icon tinted black.
            if (v.Value.isEffect == 0)
            {
                IconGroup[v.Key].color = Color.black;
            }
        }
    }

    private void CloseHeroReNameUIFunc()
    {
        reHeroName.SetActive(false);
    }

    private void Hero_RenameFunc()
    {
        // The new name is applied only when this row started the rename, is still the current
        // hero, and a non-empty saved name exists.
        if (selectHero && HeroMgr.Instance.CurrentHeroID == HeroID && !string.IsNullOrEmpty(HeroMgr.Instance.LocalSaveName))
        {
            LB_heroName.text = HeroMgr.Instance.LocalSaveName;
        }
        // Cleared on every event, matching or not, so a later rename must be started again from
        // this row.
        selectHero = false;
    }

    void OnDestroy()
    {
        EventSysteam.CloseHeroReNameUI -= CloseHeroReNameUIFunc;
        EventSysteam.Hero_Rename -= Hero_RenameFunc;
    }
    #endregion 显示文字
}
