/*
 * Fills one prisoner row of the hero list. Awake finds the child widgets, sets fixed texts and
 * wires clicks. Init then fills name, level, prison coordinates, a per-second countdown and skill
 * icons from a HeroInfo whose extend field is JSON, and Start enables the help button from that
 * same JSON. Clicks go to HeroMgr, UIPrisonMsg, or a league help request whose reply updates the
 * button and the hero's stored extend. One rename panel under the hero list page is shared by all
 * rows, and _selectHero ties the rename event back to the row that opened it.
 */
using System.Collections.Generic;
using LitJson;
using proto.new_message;
using UnityEngine;

public class HrItem_Prison : MonoBehaviour
{
    private UIButton _contactButton;
    private UIButton _rewardButton;
    private UIButton _rescueButton;

    private UILabel _lblValHeroName;
    private UILabel _lblValXyz;
    private UILabel _lblValWz;
    private UILabel _lblValLv;

    private UISlider _slider;
    private Transform _heroIcon;
    private UILabel _lblName;           // 将领
    private UILabel _lblState;          // 状态
    private UILabel _lblWz;             // 位置
    private UILabel _lblSkill;          // 技能
    private UILabel _lblPrison;         // 囚：囚禁 / 俘虏

    private UILabel _lblTime;           // 时间

    private UILabel _lblBtnLeft;        // 第一个按钮文字
    private UILabel _lblBtnCenter;
    private UILabel _lblBtnRight;

    // ====================================
    private readonly List<UISprite> _skillIconGroup = new List<UISprite>();
    /// <summary>
    /// Maps skill slot 1..3 to the three sprites in _skillIconGroup; it is rebuilt on every
    /// ShowSkillIcon call.
    /// </summary>
    private Dictionary<int, UISprite> _iconGroup = new Dictionary<int, UISprite>();

    private int _heroId;
    private string _selfName;
    private string _extend;
    private UIButton _changeName;
    /// <summary>
    /// True only on the row whose rename button opened the shared panel, so Hero_RenameFunc updates
    /// only that row.
    /// </summary>
    private bool _selectHero = false;
    private GameObject _reHeroName;
    /// <summary>
    /// Counts Init and OnDestroy calls; a countdown callback keeps running only while the version
    /// it captured is still current.
    /// </summary>
    private int _timerVersion;
    // ====================================

    protected void Awake()
    {
        // Every FindChild path must exist in the prefab; a missing child returns null and the
        // following GetComponent call throws.
        Transform info = transform.FindChild("heroTop/InfoGroup");
        _heroIcon = transform.FindChild("heroTop/IconGroup/Icon");
        _lblName = info.FindChild("NameGroup/Name_bg").GetComponent<UILabel>();
        _lblState = info.FindChild("StateGroup/State_bg").GetComponent<UILabel>();
        _lblWz = info.FindChild("CoatofarmsGroup/Cs_bg").GetComponent<UILabel>();
        _lblSkill = info.FindChild("SkillGroup/skill_bg").GetComponent<UILabel>();
        _lblPrison = info.FindChild("StateGroup/State").GetComponent<UILabel>();
        _lblTime = transform.FindChild("heroTop/Progress Bar/InfoTime").GetComponent<UILabel>();
        _lblBtnLeft = transform.FindChild("heroTop/ShowSkillUIButton/Label").GetComponent<UILabel>();
        _lblBtnCenter = transform.FindChild("heroTop/ShowArmsUIButton/Label").GetComponent<UILabel>();
        _lblBtnRight = transform.FindChild("heroTop/HeroInfoButton/Label").GetComponent<UILabel>();
        _contactButton = transform.FindChild("heroTop/ShowSkillUIButton").GetComponent<UIButton>();
        _rewardButton = transform.FindChild("heroTop/ShowArmsUIButton").GetComponent<UIButton>();
        _rescueButton = transform.FindChild("heroTop/HeroInfoButton").GetComponent<UIButton>();
        _lblValXyz = info.FindChild("StateGroup/XYZ").GetComponent<UILabel>();
        _lblValHeroName = info.FindChild("NameGroup/Name").GetComponent<UILabel>();
        _lblValWz = info.FindChild("CoatofarmsGroup/NonShowLable").GetComponent<UILabel>();

        _lblValLv = transform.FindChild("heroTop/IconGroup/LvGroup/Lv").GetComponent<UILabel>();

        _slider = transform.FindChild("heroTop/Progress Bar").GetComponent<UISlider>();

        _changeName = info.FindChild("NameGroup/btn_ChangeName").GetComponent<UIButton>();
        // The rename panel is one object under the hero list page and is shared by all rows, so
        // that page's UIGo must already exist when a row wakes.
        _reHeroName = UIMgr.Instance.GetPage(EUIPage.UI_HeroList).UIGo.transform.FindChild("SecondUI_HeroReNameUI").gameObject;

        _lblName.text = I18N.T("hero_2");
        _lblState.text = I18N.T("hero_3");
        _lblWz.text = I18N.T("hero_4");
        _lblSkill.text = I18N.T("hero_5");
        _lblPrison.text = I18N.T("hero_6");
        _lblBtnLeft.text = I18N.T("prison_9");
        _lblBtnCenter.text = I18N.T("prison_11");
        _lblBtnRight.text = I18N.T("prison_10");

        _lblValWz.text = I18N.T("map_3");
        _skillIconGroup.Add(transform.FindChild("heroTop/InfoGroup/SkillGroup/Cs_sp01").GetComponent<UISprite>());
        _skillIconGroup.Add(transform.FindChild("heroTop/InfoGroup/SkillGroup/Cs_sp02").GetComponent<UISprite>());
        _skillIconGroup.Add(transform.FindChild("heroTop/InfoGroup/SkillGroup/Cs_sp03").GetComponent<UISprite>());

        UIEventListener.Get(_heroIcon).onClick = HeroInfoButtonFunc;
        UIEventListener.Get(_contactButton.gameObject).onClick = this.ContactButtonFunc;
        UIEventListener.Get(_rewardButton.gameObject).onClick = this.RewardButtonFunc;
        UIEventListener.Get(_rescueButton.gameObject).onClick = this.RescueButtonFunc;
        // Clicking the coordinate label does the same as the rescue button.
        UIEventListener.Get(_lblValXyz.gameObject).onClick = this.RescueButtonFunc;

        // Each row subscribes to both events; OnDestroy removes them again.
        EventSysteam.CloseHeroReNameUI += CloseHeroReNameUiFunc;
        EventSysteam.Hero_Rename += Hero_RenameFunc;
        //change the hero name 
        _changeName.onClick.Add(new EventDelegate(() =>
        {
            // Makes this row HeroMgr's current hero before the panel opens, so Hero_RenameFunc can
            // match it. If heroGroup holds no match, CurrentHeroInfo becomes null and the
            // SetHeroUIShow line throws.
            HeroMgr.Instance.CurrentHeroID = _heroId;

            HeroMgr.Instance.CurrentHeroInfo = HeroMgr.Instance.heroGroup.Find((x) =>
            {
                return x.heroID == _heroId;
            });
            _selectHero = true;
            var heroReNameScrip = _reHeroName.GetComponent<HeroReName>();
            heroReNameScrip.m_Input.value = string.Empty;
            heroReNameScrip.SetHeroUIShow(HeroMgr.Instance.CurrentHeroInfo.heroFace, HeroMgr.Instance.CurrentHeroInfo.heroName, HeroMgr.Instance.CurrentHeroInfo.heroLevel.ToString());
            _reHeroName.SetActive(true);
        }));
    }

    private void CloseHeroReNameUiFunc()
    {
        // Every row runs this on the event, each hiding the same shared panel.
        _reHeroName.SetActive(false);
    }

    protected void OnDestroy()
    {
        EventSysteam.CloseHeroReNameUI -= CloseHeroReNameUiFunc;
        EventSysteam.Hero_Rename -= Hero_RenameFunc;
        // Bumping the version makes the running countdown callback return false on its next tick,
        // which ends it.
        _timerVersion++;
    }

    void Hero_RenameFunc()
    {
        // Only the row that opened the panel and still matches CurrentHeroID takes LocalSaveName,
        // and an empty name leaves the label as is. Every row then clears _selectHero, so a later
        // rename from another row cannot change this one.
        if (_selectHero && HeroMgr.Instance.CurrentHeroID == _heroId && !string.IsNullOrEmpty(HeroMgr.Instance.LocalSaveName))
        {
            _lblValHeroName.text = HeroMgr.Instance.LocalSaveName;
        }
        _selectHero = false;
    }
    private void Start()
    {
        //reward的按钮 需要请求 是否是加入 官至阶段的 同盟，否 禁用  是 武将没有被请求过援助 可用 ，
        HeroInfo heroInfo = HeroMgr.Instance.heroGroup.Find((x) =>
        {
            return x.heroID == _heroId;
        });
        // The button is enabled only when the hero is found, its extend parses to JSON with a
        // sendhelp key, the user is in a league (LeagueId > 0) and sendhelp is "0". For example,
        // LeagueId 12 with sendhelp "1" leaves it disabled. Start reads _heroId, so Init must have
        // run before it.
        if (heroInfo != null)
        {
            var jsonData = JsonMapper.ToObject(heroInfo.extend);
            if (jsonData != null)
            {
                if (jsonData.Contains("sendhelp"))
                {
                    _rewardButton.isEnabled = (DataMgr.Instance.UserData.LeagueId > 0) && jsonData["sendhelp"].ToString() == "0";
                }
                else
                {
                    Log.ETag("build", "parse error json data {0}", heroInfo.extend);
                    _rewardButton.isEnabled = false;
                }
            }
            else
            {
                Log.ETag("build", "parse error json data {0}", heroInfo.extend);
                _rewardButton.isEnabled = false;
            }
        }
        else
        {
            Log.ETag("build", "cant found the hero heroId {0}", _heroId);
            _rewardButton.isEnabled = false;
        }
        // Replaces the prison_11 text that Awake gave this label.
        _rewardButton.transform.FindChild("Label").GetComponent<UILabel>().text = I18N.T("prison_24");
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void Init(HeroInfo info)
    {
        // Keeps the id, name and raw extend JSON for the click handlers, which parse _extend again
        // on each click.
        _heroId = (int)info.heroID;
        _selfName = info.heroName;
        _extend = info.extend;

        _heroIcon.GetComponent<UISprite>().spriteName = HeroMgr.Instance.ShowHeroIcon(info.heroFace, 2);
        _lblValHeroName.text = info.heroName;
        _lblValLv.text = info.heroLevel.ToString();
        JsonData jsonData = JsonMapper.ToObject(info.extend);
        // Taking a new version makes any countdown from an earlier Init on this row stop at its
        // next tick.
        int version = ++_timerVersion;
        if (jsonData.Contains("prison_kingdom"))
        {
            // Shows the prison location inside NGUI underline markup; for example, kingdom 5 at
            // (120, 340) reads as K:5 X:120 Y:340.
            _lblValXyz.text = string.Format("[u]K:{0} X:{1} Y:{2}[-]", jsonData["prison_kingdom"], jsonData["prison_x"],
            jsonData["prison_y"]);
        }
        if (jsonData.Contains("prison_left_time") || jsonData.Contains("captive_left_time"))
        {
            // State 3 reads the captive keys and the prison_8 label. Any other state reads
            // prison_left_time, the prison_7 label and the fixed UIPrisonMsg.TotalTime. Appending
            // "" turns the JsonData into a string for int.Parse.
            int time = info.heroState == 3
                ? int.Parse(jsonData["captive_left_time"] + "")
                : int.Parse(jsonData["prison_left_time"] + "");

            string key = info.heroState == 3 ? "prison_8" : "prison_7";
            long total = info.heroState == 3 ? int.Parse(jsonData["captive_total_time"] + "") : UIPrisonMsg.TotalTime;

            // On each call the callback shows the remaining time and sets the slider to time /
            // total, so 1800 of 3600 seconds gives 0.5. It then counts down by one and returns
            // true. It returns false once stale, or after showing 0.
            TimerMgr.Instance.AddTimer(() =>
            {
                if (version != _timerVersion)
                {
                    return false;
                }
                _lblTime.text = I18N.T(key) + ":" + UIUsefulTool.FormatTimeStr(time);
                _slider.value = time / (float)total;
                if (time <= 0)
                {
                    return false;
                }
                time--;
                return true;
            }, 0f, 1f);
        }  
        
        // skillGroupByHeroID must contain this hero's id, or the indexer throws.
        ShowSkillIcon(HeroMgr.Instance.skillGroupByHeroID[(int)info.heroID]);
    }

    private void SetIconPos()
    {
        if (_skillIconGroup != null && _skillIconGroup.Count > 0)
        {
            for (int i = 0; i < _skillIconGroup.Count; i++)
            {
                // Slot keys start at 1, so Cs_sp01..Cs_sp03 become keys 1, 2 and 3. Add throws on
                // a repeated key, which is why ShowSkillIcon clears the map first.
                _iconGroup.Add(i + 1, _skillIconGroup[i]);
            }
        }
    }

    private void ShowSkillIcon(Dictionary<int, HeroMgr.skillStruct> mSkillGroup)
    {
        _iconGroup.Clear();
        SetIconPos();
        // Slot 1 is not checked here. Slots 2 and 3 without a skill get a click on their _side
        // sibling that shows a locked-slot notice.
        if (!mSkillGroup.ContainsKey(2))
        {
            var noOpenIcon = _iconGroup[2].transform.parent.FindChild("Cs_sp02_side");
            if (noOpenIcon)
            {
                UIEventListener.Get(noOpenIcon).onClick = () =>
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_4"), false);
                };
            }
            
        }
        if (!mSkillGroup.ContainsKey(3))
        {
            var noOpenIcon = _iconGroup[3].transform.parent.FindChild("Cs_sp03_side");
            if (noOpenIcon)
            {
                UIEventListener.Get(noOpenIcon).onClick = () =>
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("hero_skill_key_5"), false);
                };
            }
        }

        // Each skill's icon comes from the hero_skill table row keyed by skillID, and a skill with
        // isEffect 0 is tinted black. A slot key outside 1..3, or a skillID missing from the
        // table, makes the lookups throw.
        foreach (KeyValuePair<int, HeroMgr.skillStruct> pair in mSkillGroup)
        {
            var dic = ConfigMgr.Instance.getTable("hero_skill");
            string iconName;
            var skillStruct = pair.Value;
            iconName = dic[skillStruct.skillID.ToString()]["icon"];
            _iconGroup[pair.Key].spriteName = iconName;
            if (pair.Value.isEffect == 0)
            {
                _iconGroup[pair.Key].color = Color.black;
            }
        }
    }

    private void HeroInfoButtonFunc()
    {
        // Stores this row's id, name and extend as HeroMgr's current hero. It then opens the
        // detail page in place of the list and requests equipment and properties for that id.
        HeroMgr.Instance.CurrentHeroID = _heroId;

        HeroMgr.Instance.CurrentHeroName = _selfName;
        
        HeroMgr.Instance.CurrentExtend = _extend;

        UIMgr.Instance.Open(EUIPage.UI_HeroParticularInfo);
        UIMgr.Instance.Close(EUIPage.UI_HeroList);
        UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
        HeroMgr.Instance.ReqHeroEquip(HeroMgr.Instance.CurrentHeroID);
        HeroMgr.Instance.ReqHeroProperty(_heroId);

        // Leaves the last matching entry as CurrentHeroInfo; without a match the previous value
        // stays.
        foreach (HeroInfo info in HeroMgr.Instance.heroGroup)
        {
            if (info.heroID == _heroId)
            {
                HeroMgr.Instance.CurrentHeroInfo = info;
            }
        }
    }
    
    /// <summary>
    /// 联系主公
    /// </summary>
    private void ContactButtonFunc()
    {
        // Does nothing when extend has no prison_id. Otherwise it mails the holder given by
        // prison_id and prison_name, passing the hero list page along.
        var jsonData = JsonMapper.ToObject(_extend);
        if (jsonData.Contains("prison_id"))
        {
            UIPrisonMsg.SendEmail(int.Parse(jsonData["prison_id"] + ""), jsonData["prison_name"] + "", string.Empty, 2, EUIPage.UI_HeroList);
        }
    }

    /// <summary>
    /// 救赎
    /// </summary>
    private void RewardButtonFunc()
    {
        // The dialog's result goes to OnClickMessageBox, and only a result of 1 sends the help
        // request.
        UIMgr.Instance.PopupDialog(OnClickMessageBox,
                I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"),
                I18N.T("research_16"), I18N.T("prison_25"));
    }

    void OnClickMessageBox(int ret)
    {
        if (ret == 1)
        {
            ReqLeagueHelpApplyHero();
        }
    }
    #region leaguehelpapplyhero

    private void ReqLeagueHelpApplyHero()
    {
        // Carries the castle, user, league and hero ids, with the first three cast to uint for the
        // message fields. The reply comes back through RespLeagueHelpApplyHero.
        c2s_league_help_apply_hero_request msg = new c2s_league_help_apply_hero_request();
        msg.city_id = (uint)DataMgr.CCastleGuid;
        msg.user_id = (uint)DataMgr.Instance.UserData.UserId;
        msg.league_id = (uint)DataMgr.Instance.UserData.LeagueId;
        msg.hero_id = _heroId;
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_league_help_apply_hero_request,
        Serialize.GetProtocolBuffer(msg), RespLeagueHelpApplyHero);
    }

    private void ProcessLeagueHelpApplyHero(s2c_league_help_apply_hero_response resp)
    {
        // An error_code of 0 is success. Anything else shows the server error dialog and leaves
        // the button as it was.
        if (resp.error_code == 0)
        {
            HeroInfo heroInfo = HeroMgr.Instance.heroGroup.Find((x) =>
            {
                return x.heroID == _heroId;
            });
            if (heroInfo != null)
            {
                var info = JsonMapper.ToObject(heroInfo.extend);
                // Writing "1" into the stored extend means Start's check disables the button again
                // when the row is rebuilt.
                info["sendhelp"] = "1"; //标记为已发送援助请求
                _rewardButton.isEnabled = false;
                HeroMgr.Instance.UpdateExtend(_heroId, info.ToJson());
            }
			UIMgr.Instance.AddMainUINotify(I18N.T("union_help_19"),false);
            
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    private void RespLeagueHelpApplyHero(byte[] msg)
    {
        // Turns the raw reply bytes into the response message before handing it on.
        var resp = Serialize.Gamelogic_Deserialize<s2c_league_help_apply_hero_response>(msg);
        ProcessLeagueHelpApplyHero(resp);
    }

    #endregion
    /// <summary>
    /// 查看主公城池/参与战斗
    /// </summary>
    private void RescueButtonFunc()
    {
        var jsonData = JsonMapper.ToObject(_extend);
        // Does nothing without prison_x. When prison_x is present, prison_y must also be present
        // and numeric, or int.Parse throws.
        if (jsonData.Contains("prison_x"))
        {
            int x = int.Parse(jsonData["prison_x"].ToString());
            int y = int.Parse(jsonData["prison_y"].ToString());
            UIPrisonMsg.Rescue(x, y);
        }
    }
}
