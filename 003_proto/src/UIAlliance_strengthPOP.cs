/*
 * Shows the player's alliance stats in a popup and ticks a projected "people" value up toward the
 * next-level target. Open requests the "Alliance_strengthPOP" asset. fillContent binds the labels
 * and buttons, then UpdateUi fills the static stats and Update_Info reads the level target, base
 * value and recovery rate. Update_Info then starts a one-second repeating Update_Slider. League
 * attribute changes refresh only the static labels. The update event resets the tick counter and
 * reruns Update_Info, so _mCurPeople, _mAddTime and _mRecoverNeedTime together describe the
 * current projection.
 */
using DG.Tweening;
using UnityEngine;
public class UIAlliance_strengthPOP : UIBase
{
    private UserLeague _lInfo;
    //当前民心
    private long _mCurPeople;
    //升级所需要民心
    private long _mLevelUpNeedPeople;
    //每秒恢复的民心
    private float _mPeopleRecover;
    /// <summary>
    /// Recovery added since the base value was read, always _mPeopleRecover times _mAddTime.
    /// </summary>
    private float _mAddNum;
    /// <summary>
    /// Ticks counted since the last refresh; it is reset only in Update_Alliance_strengthPOP.
    /// </summary>
    private int _mAddTime;
    /// <summary>
    /// Seconds left until the cap is reached, counted down by one each tick; a value of zero or
    /// below ends the timer.
    /// </summary>
    private int _mRecoverNeedTime;

    /// <summary>
    /// Cap taken from Max_leaguePeople, used only to work out _mRecoverNeedTime.
    /// </summary>
    private long _mRecoverMax;

    private UILabel _mLblLevel;
    private UILabel _mLblStrength;
    private UILabel _mTime;
    private UISlider _mSldPeople;
    private UIButton _mBtnNeedPeopleTips;
    private UILabel _mLblPeople;
    private UIButton _mBntUpgrade;
    private UIButton _helpTips;
    private UIButton _btnClose;
    private LeagueFlag_Item _flagItem;
    /// <summary>
    /// 打开界面,初始化数据
    /// </summary>
    /// <param name="uidata"></param>
    /// <param name="data"></param>
    public override void Open(UIData uidata, object data = null)
    {

        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_strengthPOP");
    }

    protected override void addEventListener()
    {
        // Must use the same handler as removeEventListener so the subscription is really dropped.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Update_Alliance_strengthPOP, Update_Alliance_strengthPOP);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Update_Alliance_strengthPOP, Update_Alliance_strengthPOP);
    }

    /// <summary>
    /// 打开界面后，获取需要脚本
    /// </summary>
    protected override void fillContent()
    {
        _lInfo = DataMgr.Instance.LeagueData.UserLeagueInfo;
        //联盟强化(Lbl_Title)
        getElement<UILabel>("lbl_Title").text = I18N.T("union_71");
        // A new LeagueFlag_Item is added each time this runs; afterFillContent initialises it.
        _flagItem = getChild("Top_Info/Icon_Flag/FlagItem").gameObject.AddComponent<LeagueFlag_Item>();
        //当前民心(Top_Info/PRO_bg/Lbl_Des.text) 
        getElement<UILabel>("Top_Info/PRO_bg/Lbl_Des").text = I18N.T("union_59");
        //联盟繁荣度(Mid_Info/Lbl_boom.text)
        getElement<UILabel>("Mid_Info/Lbl_boom").text = I18N.T("union_75");
        //联盟状态(Mid_Info/Lbl_state.text)
        getElement<UILabel>("Mid_Info/Lbl_state").text = I18N.T("union_74_4");
        getElement<UILabel>("lBL_TOP").text = I18N.T("population_tips_2");
        //持续时间(Mid_Info/Lbl_time.text)
        getElement<UILabel>("Mid_Info/Lbl_time").text = I18N.T("union_76");

        _mSldPeople = getElement<UISlider>("Top_Info/PRO_bg");
        _mBtnNeedPeopleTips = getElement<UIButton>("Top_Info/PRO_bg/Foreground");
        // The field is read at press time, so the tip shows the target from the latest
        // Update_Info.
        UIEventListener.Get(_mBtnNeedPeopleTips.gameObject).onPress = delegate (GameObject go, bool pressed)
        {
                UIMgr.Instance.ExplainTips(I18N.T("help_btn_tips_006") + this._mLevelUpNeedPeople, pressed, new Vector2(210, 180));
        };
        _mLblPeople = getElement<UILabel>("Top_Info/PRO_bg/Lbl_num");
        _mLblStrength = getElement<UILabel>("Top_Info/Lbl_strength");
        _mLblLevel = getElement<UILabel>("Top_Info/Lbl_Grade");
        _mBntUpgrade = getElement<UIButton>("Top_Info/Btn_upgrade");
        getElement<UILabel>(_mBntUpgrade.transform, "Label").text = I18N.T("btn_city_1");
        _mTime = getElement<UILabel>("Mid_Info/Lbl_time/Lbl_num");
        _helpTips = getElement<UIButton>("Mid_Info/Btn_Help");
        UIEventListener.Get(_helpTips.gameObject).onPress =(GameObject go, bool state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("help_btn_tips_003"), state, new Vector2(137, 30));
        };

        getElement<UILabel>("Bottom_Info/Lbl_strength").text = I18N.T("union_77");
        getElement<UILabel>("Bottom_Info/Lbl_number").text = I18N.T("union_78");
        getElement<UILabel>("Bottom_Info/Lbl_guard").text = I18N.T("union_79");

        SetButtonClickEvent(_mBntUpgrade, Btn_Upgrade);
        _btnClose = getElement<UIButton>("Bg_black");
        SetButtonClickEvent(_btnClose, Btn_ClosePanel);
        // Must stay last, because Update_Info writes to the level, strength, slider and upgrade
        // fields assigned above.
        UpdateUi();
        Update_Info();
    }

    private void UpdateUi()
    {
        getElement<UILabel>("Top_Info/Lbl_people").text = string.Format("{0}{1}/{2}", I18N.T("union_72"), _lInfo.LeagueMebCount, _lInfo.MaxMemeber);
        getElement<UILabel>("Top_Info/Lbl_name").text = string.Format("({0}){1}", _lInfo.LeagueTag, _lInfo.LeagueName);
        UILabel tempLabel = getElement<UILabel>("Mid_Info/Lbl_state/Lbl_normal");
        UnityEngineExtends.SetActive(tempLabel.transform, true);
        // 1 and 3 share a text. Any other value leaves the label active with its previous text.
        switch (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State)
        {
            case 0:
                tempLabel.text = I18N.T("union_74_2");
                break;
            case 1:
            case 3:
                tempLabel.text = I18N.T("union_74_1");
                break;
            case 2:
                tempLabel.text = I18N.T("union_74_3");
                break;
        }
        // "N0" adds group separators with no decimals, e.g. 12345 becomes "12,345" in an English
        // culture.
        getElement<UILabel>("Mid_Info/Lbl_boom/Lbl_num").text = _lInfo.Max_leaguePeople.ToString("N0");
        getElement<UILabel>("Bottom_Info/Lbl_strength/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.League_City_Power.ToString("N0");
        getElement<UILabel>("Bottom_Info/Lbl_number/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.League_Army_Count.ToString("N0");
        getElement<UILabel>("Bottom_Info/Lbl_guard/Lbl_num").text = DataMgr.Instance.LeagueData.UserLeagueInfo.League_Army_Power.ToString("N0");
    }
    protected override void afterFillContent()
    {
        // The flag is given a render queue three above the logo sprite's draw call, which is the
        // value InitFields receives.
        int tempRenderQueue = getElement<UISprite>("Top_Info/Icon_Flag/FlagItem/logo").drawCall.renderQueue;
        tempRenderQueue += 3;
        _flagItem.InitFields(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag, tempRenderQueue);
        _flagItem.Update_Flag_All(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueFlag);
    }


    public override void ClickReturnBack()
    {
        // Back routes through the close button's onClick, so it runs the same handlers as a click.
        EventDelegate.Execute(_btnClose.onClick);
    }


    private void Update_Info()
    {
        //获取升级需要的人口(繁荣度)
        if (_lInfo.LeagueLevel < 21)
            _mLevelUpNeedPeople = long.Parse(FGetTableValue.Get_Alliance_Level_string(_lInfo.LeagueLevel + 1, "boom"));
        else
            _mLevelUpNeedPeople = long.Parse(FGetTableValue.Get_Alliance_Level_string(_lInfo.LeagueLevel, "boom"));

        _mLblLevel.text = string.Format("Lv.{0}", _lInfo.LeagueLevel);
        _mLblStrength.text = string.Format("{0}{1:N0}", I18N.T("union_73"), _lInfo.LeaguePower);
        //计算现在的人口(繁荣度)
        DataMgr.Instance.LeagueData.UserLeagueInfo.Count_League_People();

        //获取当前的人口
        _mCurPeople = _lInfo.leaguePeople;
        //民心每秒恢复
        _mPeopleRecover = DataMgr.Instance.LeagueData.UserLeagueInfo.People_Recove_H_TO_S;
        _mRecoverMax = DataMgr.Instance.LeagueData.UserLeagueInfo.Max_leaguePeople;
        // With no recovery there is no timer, and one Update_Slider call draws the slider. It
        // decrements the count to -1, so the time label shows the finished text.
        if (_mPeopleRecover == 0)
        {
            _mRecoverNeedTime = 0;
            Update_Slider();
        }
        else
        {
            // Example: cap 1000, current 400, rate 2.5 gives 600 / 2.5 = 240 seconds, truncated by
            // the int cast. A current value above the cap gives a negative count, so the first
            // tick stops the timer.
            _mRecoverNeedTime = (int)((_mRecoverMax - _mCurPeople) / _mPeopleRecover);
            // A zero delay makes the first tick run at once. The method is named by string, so
            // renaming Update_Slider breaks this call and the CancelInvoke below.
            InvokeRepeating("Update_Slider", 0.0f, 1f);
        }

        if (_lInfo.LeagueLevel >= 21)
            _mBntUpgrade.gameObject.SetActive(false);
        else
            _mBntUpgrade.gameObject.SetActive(true);

    }


    void Update_Slider()
    {
        // The first tick already counts one second. Example: base 400, rate 2.5, third tick gives
        // _mAddNum 7.5, and the display shows 407 because the cast truncates.
        _mAddTime++;
       _mRecoverNeedTime--;
        _mAddNum = _mPeopleRecover * _mAddTime;
        _mLblPeople.text = string.Format("{0:N0}", (_mCurPeople + (long)_mAddNum));
        // Reaching the level-up target fills the slider, enables the upgrade button and zeroes the
        // countdown, so the timer stops on this tick even below the cap.
        if (_mCurPeople + (long)_mAddNum >= _mLevelUpNeedPeople)
        {
            _mSldPeople.value = 1.0f;
            _mBntUpgrade.isEnabled = true;
            _mRecoverNeedTime = 0;
        }
        else
        {
            // Fraction of the target, e.g. 407 / 1000 gives 0.407.
            _mSldPeople.value = (float)(_mCurPeople + (long)_mAddNum) / (float)_mLevelUpNeedPeople;
            _mBntUpgrade.isEnabled = false;
        }
        // Keeps ticking while seconds remain; otherwise it stops the repeat and shows the finished
        // text.
        if (_mRecoverNeedTime>0)
        {
            _mTime.text= UIUsefulTool.FormatTimeStr(_mRecoverNeedTime);
        }else 
        {
            CancelInvoke("Update_Slider");
            _mTime.text = I18N.T("city_population_5");
        }
    }


    protected override void UserLeagueDataChanged(UserLeagueContext context)
    {
        base.UserLeagueDataChanged(context);
        // Only these attributes refresh, and only through UpdateUi. Level and power labels change
        // only through Update_Info.
        switch (context.Att)
        {
            //联盟成员改变
            case UserLeagueAtt.LeagueMebCount:
            case UserLeagueAtt.MaxMemeber:
            //联盟简称改变
            case UserLeagueAtt.LeagueTag:
            //联盟全称改变
            case UserLeagueAtt.LeagueName:
            //城战成绩
            case UserLeagueAtt.LeagueCastle_State:
            case UserLeagueAtt.Max_leaguePeople:
            case UserLeagueAtt.League_City_Power:
            case UserLeagueAtt.League_Army_Count:
            case UserLeagueAtt.League_Army_Power:
                {
                    UpdateUi();
                }
                break;
        }
    }

    //升级成功后，刷新
    private void Update_Alliance_strengthPOP(CoreEvent<bool> e)
    {
        _lInfo = DataMgr.Instance.LeagueData.UserLeagueInfo;

        // Clears the running tick before Update_Info restarts it. _mAddTime is reset here, so
        // ticks counted before the refresh do not add to the new base value.
        CancelInvoke();
        _mAddTime = 0;
        Update_Info();
    }

    private void Btn_Upgrade()
    {
        // Only sends the request; nothing on this panel changes here.
        NetMgr.Instance.NetMsgAllianceCastle.League_Upgrade_Request();
    }


    private void Btn_ClosePanel()
    {
        Close();
    }


}
