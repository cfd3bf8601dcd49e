/*
 * Shows a popup for attacking the selected map point, which is either a boss monster or a
 * barbarian camp depending on DataMgr.Instance.CSPointInfo.Ptype. Open requests the UI asset.
 * fillContent then takes the Mter_MZu_DetialInfo argument, shares it through DataMgr and calls
 * InitPage, which starts the countdown, builds the matching panel and fills four drop slots. In
 * the monster panel the chosen hero drives the energy cost and march time through ShowEnergy, and
 * hero-selection events re-run Init_Hero_info. The attack buttons check march slots, research and
 * energy before sending a march request or opening march preparation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using proto.new_message;

public class UIMarch_Attack_Monster : UIBase 
{
    readonly string UIAssetName = "March_Attack_MonsterUI"; 

    /// <summary>
    /// Used for the relic layout: added to m_manzu_height and subtracted from the y position of
    /// Attack, Mass and Res_Grid, e.g. 702 + 82 = 784.
    /// </summary>
    private const int m_Holy_Add_Height = 82;//神器信息ui显示时panel的高度偏移

    /// <summary>
    /// Replaced by the page argument in fillContent; this initial instance only keeps the field
    /// non-null until then.
    /// </summary>
    Mter_MZu_DetialInfo info = new Mter_MZu_DetialInfo();

    /// <summary>
    /// Init_Mster_Panel writes this back to m_BG, so switching from a relic-expanded camp view
    /// returns the background to 702.
    /// </summary>
    int m_monster_height = 702;
    int m_manzu_height = 702;//原始panel高度

    #region UI数据
    /// <summary>
    /// Set by ShowMarchTime and sent with the march request in On_Attack_Hero.
    /// </summary>
    private int March_Time = 0;
    /// <summary>
    /// Seconds left on the point, recomputed each tick by UpdateTime.
    /// </summary>
    private int time_count = 0;
    private UISprite m_BG;
    private UILabel m_Time;

    private Transform m_Hero;
    private GameObject m_Hero_block;
    /// <summary>
    /// 0 means no usable hero. It is set to a hero id only when that hero's heroState is 1.
    /// </summary>
    private int m_choice_heroid = 0;
    private UIButton hero_Attack;
    /// <summary>
    /// Makes Init_Holy_Info run once per instance, so the 82-unit position shifts are not applied
    /// again when panels are rebuilt.
    /// </summary>
    bool IsHolyShow;
    #endregion

    public UIMarch_Attack_Monster():base(){}

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

		// Loads asynchronously from the ui.ab bundle, with onLoadRes as the callback.
		AssetsMgr.Instance.GetAsset( onLoadRes,"ui.ab",UIAssetName);
    }

    protected override void onLoadRes(System.Collections.Generic.List<GameObject> gos)
		{
			base.onLoadRes (gos);
		}

	protected override void addEventListener()
    {
		// The same three handlers are removed in removeEventListener, so the two lists must be
		// changed together.
		EventSysteam.HeroChangeCommon_HeroSelect += HeroChangeCommon_HeroSelectFunc;
        EventSysteam.CancelSelectHeroMsg += CancelSelectHeroMsg;
		EventSysteam.OnHeroListChanged += OnHeroListChanged;
    }
       
    protected override void fillContent()
    {
		// InitPage reads info, so the argument must be stored before it runs.
		info = this.GetArgData<Mter_MZu_DetialInfo> ();
        DataMgr.Instance.SelectDetialInfo = info;
        InitPage();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
        EventSysteam.HeroChangeCommon_HeroSelect -= HeroChangeCommon_HeroSelectFunc;
        EventSysteam.CancelSelectHeroMsg -= CancelSelectHeroMsg;
		EventSysteam.OnHeroListChanged -= OnHeroListChanged;
    }

    protected override void afterFillContent()
    {
        
    }

	public override void Dispose()
	{
		base.Dispose ();
	}

	/// <summary>
	/// Rebuilds the same panel branch as InitPage after the hero list changes, without restarting
	/// the timer or rebinding the return button. The branch follows CSPointInfo.Ptype, not info.
	/// </summary>
	void OnHeroListChanged()
	{
		if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_monster)
		{
			Init_Mster_Panel();
			Init_Res("map_boss");
		}
		else
		{
			Init_ManZu_Panel();
			Init_Res("map_barbarian_camp");
		}

	}

    #region UI初始化

    /// <summary>
    /// Caches the background and timer label first, because the panel builders write m_BG.height
    /// and UpdateTime writes m_Time.
    /// </summary>
    public void InitPage()
    {
        getElement<UILabel>("lbl_Time/lbl_Des").text = I18N.T("barbarian_7");

        m_BG = getChild("BG").GetComponent<UISprite>();
        m_Time = getChild("lbl_Time").GetComponent<UILabel>();

        ///时间显示处理
        time_count = (int)(info.m_leftTime - (Time.time - info.gameruntime));
        // Remaining seconds are m_leftTime minus the Time.time elapsed since info.gameruntime. For
        // example, 300 - (160 - 100) = 240, truncated to int.
        UnityEngineExtends.Convert_time(time_count, m_Time);
        // Calls UpdateTime by name after 1 second and then every second; the string must match the
        // method name.
        InvokeRepeating("UpdateTime", 1f, 1f);
        //资源处理

        if (DataMgr.Instance.CSPointInfo.Ptype == PointType.type_monster)
        {
            Init_Mster_Panel();
            Init_Res("map_boss");
        }
        else
        {
            Init_ManZu_Panel();
            Init_Res("map_barbarian_camp");
        }

        // Tapping the bg0 backdrop closes the popup through OnReturn.
        SetButtonClickEvent(getChild("bg0").GetComponent<UIButton>(), OnReturn);
    }

    public override void ClickReturnBack()
    {
        OnReturn();
    }

    /// <summary>
    /// Fills four drop slots from columns drop1 to drop4 of the given table row keyed by info.id.
    /// int.Parse throws if a column is not numeric.
    /// </summary>
    private void Init_Res(string tablename)
    {
        getChild("Res_Grid/lbl_Content").GetComponent<UILabel>().text = I18N.T("monster_3");

        for (int i = 0; i < 4; i++)
        {
            string spr_name = string.Format("Res_Grid/spr_item{0}", i);
            string spr_bg_name = string.Format("Res_Grid/spr_item{0}/bg", i);
            string lbl_name = string.Format("Res_Grid/spr_item{0}/Lbl", i);

            // Turns the 0-based slot index into the 1-based column suffix: slot 0 reads drop1.
            int id_index = i + 1;
            int idkey = int.Parse(ConfigMgr.Instance.getValue(info.id, "drop" + id_index, tablename));

            string talbename = "item_bag";
            string qualityname = "rare";

            // Ids strictly above 70000 read from item_gem with its quality and level columns. For
            // example, 70001 goes to item_gem and 70000 stays in item_bag.
            if (idkey > 70000)
            {
                talbename = "item_gem";
                qualityname = "quality";
            }

            getChild(spr_name).GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(idkey, "icon", talbename);
            getChild(spr_bg_name).GetComponent<UISprite>().spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(idkey, qualityname, talbename));
            string item_id_key = idkey.ToString();
            // The localized key_name is used as a format string, with the item's level (level in
            // item_gem, lv in item_bag) as its argument.
            UIUsefulTool.DisposeLabelClamp(getChild(lbl_name).GetComponent<UILabel>(), string.Format(I18N.T(ConfigMgr.Instance.getValue(idkey, "key_name", talbename)), ConfigMgr.Instance.getValue(idkey, talbename == "item_gem" ? "level" : "lv", talbename)));

            UISprite itemicon_pierce = getChild("Res_Grid/spr_item" + i).GetComponent<UISprite>();
            // Built once per slot and captured by the press delegate below, so each slot keeps its
            // own tip text.
            string showTips = string.Format("{0}\n{1}", I18N.T(ConfigMgr.Instance.getValue(idkey, "key_name", talbename)), I18N.T(ConfigMgr.Instance.getValue(item_id_key, "key_description", talbename, true)));
            // onPress gets true on press and false on release, and passes it on as state, so the
            // tip is shown while the icon is held. The tip is pinned to x 0 and placed 55 units
            // above the icon's screen y.
            UIEventListener.Get(itemicon_pierce).onPress = delegate(GameObject go, bool state)
            {
                Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                tipsPostion.x = 0;
                tipsPostion.y = tipsPostion.y + 55;
                UIMgr.Instance.ExplainTips(showTips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero, false);
            };

            // Passes the item's full config row so the count overlay is drawn on the slot
            // background.
            Utils.CreateItemCount(getChild(spr_bg_name).GetComponent<UISprite>(), ConfigMgr.Instance.getTable(talbename)[idkey.ToString()], false);
        }
    }

    private void Init_Mster_Panel()
    {
        // Resets the background to the plain height; the monster panel never takes the relic
        // offset.
        m_BG.height = m_monster_height;
        getChild("MonsterPanel").gameObject.SetActive(true);
        getChild("ManzuPanel").gameObject.SetActive(false);

        getChild("lbl_Title").GetComponent<UILabel>().text = string.Format(I18N.T("monster_1"), FGetTableValue.Get_Boss_Name(info.id));

        // Must be assigned before Init_Hero_info below, because both ShowEnergy overloads set
        // hero_Attack.isEnabled.
        hero_Attack = getChild("MonsterPanel/Attack").GetComponent<UIButton>();

        Transform monsterHp = getChild("MonsterPanel/HeroItem/Monster");

        // The float cast avoids integer division; for example, 35 / 100 gives 0.35.
        float monster_blood_pro = (float)info.cur_Monster_blood / info.total_Monster_blood;
      
        monsterHp.GetComponent<UISprite>().spriteName = FGetTableValue.Get_Boss_Icon(info.id);
        monsterHp.FindChild("lbl_name").GetComponent<UILabel>().text = FGetTableValue.Get_Boss_Name(info.id);

        monsterHp.FindChild("ProgressBarItem").GetComponent<UISlider>().value = monster_blood_pro;
        // N2 gives two decimals, so 0.35 is shown as 35.00%.
        monsterHp.FindChild("ProgressBarItem/lbl_count").GetComponent<UILabel>().text = string.Format("{0:N2}%", monster_blood_pro * 100);

        // The bar sprite is chosen by ratio band: 0.7 and up, 0.2 up to below 0.69, and 0.19 or
        // less. For example, 0.35 picks pro_Yellow_S.
        if (monster_blood_pro >= 0.7f)
        {
            monsterHp.FindChild("ProgressBarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "Pro_JinDuTiao_Lv";
        }
        else if (monster_blood_pro >= 0.2f && monster_blood_pro < 0.69f)
        {
            monsterHp.FindChild("ProgressBarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "pro_Yellow_S";
        }
        else if (monster_blood_pro <= 0.19f)
        {
            monsterHp.FindChild("ProgressBarItem/pic_ProgressBar").GetComponent<UISprite>().spriteName = "pro_Red_S";
        }

        m_Hero = getChild("MonsterPanel/HeroItem/Hero");
        // The Bg sibling under HeroItem is shown over the hero slot when the hero is not in state
        // 1.
        m_Hero_block = m_Hero.parent.FindChild("Bg").gameObject;

        // Can be null; Init_Hero_info then shows the empty slot and the unreduced cost.
        HeroInfo defaultHero = HeroMgr.Instance.GetDefaultHeroForFunc(HeroMgr.CommonHeroChoise.attackmonster);

        Init_Hero_info(defaultHero);

        UIButton HeroButton = m_Hero.GetComponent<UIButton>();
        SetButtonClickEvent(HeroButton,On_Choice_Hero);

        Transform monsterEnergy_btn1 = getChild("MonsterPanel/ProgressBarItem");
        Transform monsterEnergy_btn2 = getChild("MonsterPanel/ProgressBarItem2");

        // Sums the hero_level energy value of every hero in heroGroup as the slider maximum. For
        // example, heroes worth 50 and 60 give 110.
        int neededEnergy = 0;
        for (int i = 0; i < HeroMgr.Instance.heroGroup.Count; i++)
        {
            HeroInfo item = HeroMgr.Instance.heroGroup[i];

            neededEnergy += int.Parse(ConfigMgr.Instance.getValue(item.heroLevel, "energy", "hero_level"));
        }

        int show_energy = 0;
        if (defaultHero != null)
        {
            show_energy = ShowEnergy((int)defaultHero.heroID);
        }
        else
        {
            show_energy = ShowEnergy();
        }

        // The first slider shows energy left after paying the cost and the second shows current
        // energy. For example, with 80 current, a cost of 20 and a maximum of 110, they read 0.545
        // and 0.727.
        monsterEnergy_btn1.GetComponent<UISlider>().value = (float)(DataMgr.Instance.UserData.HeroPoint.CurrentNum - show_energy) / neededEnergy;
        monsterEnergy_btn2.GetComponent<UISlider>().value = (float)DataMgr.Instance.UserData.HeroPoint.CurrentNum / neededEnergy;

        monsterEnergy_btn1.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("monster_4");

        UIButton Ebutton1 = monsterEnergy_btn1.FindChild("Add").GetComponent<UIButton>();
        SetButtonClickEvent(Ebutton1,On_Add_Energy);

        SetButtonClickEvent(hero_Attack,On_Attack_Hero);

        getElement<UILabel>(hero_Attack.transform, "lbl_time").text = I18N.T("btn_world_10");
        // May hide the attack button and show a research requirement in its place.
        Judge_Tech(hero_Attack.gameObject, getChild("MonsterPanel/lbl_Tips").GetComponent<UILabel>());

    }

    /// <summary>
    /// Reads research_need from the boss row keyed by CSPointInfo.CastleId; an empty value or NA
    /// means no requirement. The button is hidden if that research is missing from cityTechnology
    /// or its ReseState is 0.
    /// </summary>
    private void Judge_Tech(GameObject _Btn, UILabel _Tips)
    {
        string researchkey = FGetTableValue.Get_Boss_Content(DataMgr.Instance.CSPointInfo.CastleId, "research_need");
        if (researchkey != string.Empty && researchkey != "NA")
        {
            int ke = int.Parse(researchkey);
            if (!DataMgr.Instance.TechMgr.cityTechnology.ContainsKey(ke) || DataMgr.Instance.TechMgr.cityTechnology[ke].ReseState == 0)
            {
                // NGUI colour markup: [RRGGBB] starts a colour and [-] ends it.
                string name = string.Format("[{0}]{1}[-]", "FF2200", I18N.T(ConfigMgr.Instance.getValue(ke, "key_1", "Research")));
                string content = string.Format(I18N.T("prompt_info_79"), name);
                _Tips.text = string.Format("[{0}]{1}[-]", "381600", content);

                _Btn.SetActive(false);
                _Tips.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Computes the hero's speed gain, then the travel time from the current castle position to the
    /// target grid. The result is shown and also stored for the request.
    /// </summary>
    private void ShowMarchTime(int m_Hero_id)
    {
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        int m_Speed_Gain = March_Time_Compute.Get_March_Speed_Gain(m_Hero_id, march_Type.hero_go);
        int Tmarch = March_Time_Compute.Get_March_Speed_Time(m_Speed_Gain, m_Hero_id, null, march_Type.hero_go, castle.Pos, DataMgr.Instance.CSPointInfo.GridPos);
        getElement<UILabel>("MonsterPanel/Attack/Bg_time/Lbl_time").text = UIUsefulTool.FormatTimeStr(Tmarch);
        March_Time = Tmarch;
    }

    /// <summary>
    /// Cost is tili × max(0.25, 1 − reduction), where reduction is herogift × 0.01 +
    /// Monster_Energy_Down × 0.0001 + AmryLowe. For example, tili 20, herogift 10,
    /// Monster_Energy_Down 500 and AmryLowe 0 give 0.15, so the cost is 17. The 0.25 floor caps the
    /// discount at 75%. The method also enables attack and refreshes the march time.
    /// </summary>
    private int ShowEnergy(int m_Hero_id)
    {
        hero_Attack.isEnabled = true;
        ShowMarchTime(m_Hero_id);
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        float herogift = HeroMgr.Instance.GetHeroProperty(m_Hero_id, "monster_energy_down");
        Transform monsterEnergy_btn1 = getChild("MonsterPanel/ProgressBarItem");
        int needed_T = int.Parse(FGetTableValue.Get_Boss_Content(info.id, "tili"));
        float Energy_down = herogift * 0.01f + castle.BuffAttri.Monster_Energy_Down * 0.0001f + castle.BuffAttri.AmryLowe;
        float real_needed_T = needed_T * Mathf.Max(0.25f, 1 - Energy_down);

        long m_cur_energy = DataMgr.Instance.UserData.HeroPoint.CurrentNum;
        // Mathf.RoundToInt rounds .5 cases to the nearest even integer.
        int ret_Energy = Mathf.RoundToInt(real_needed_T);

        monsterEnergy_btn1.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0:N0}[{1}](-{2})[-]", m_cur_energy, "FF2200", Mathf.Abs(ret_Energy));
        return ret_Energy;
    }
    /// <summary>
    /// Used when no hero is chosen: attack is disabled, the full tili cost is shown without
    /// reduction, and march time shows 0.
    /// </summary>
    private int ShowEnergy()
    {
        hero_Attack.isEnabled = false;
        m_Hero.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("monster_5");
        float needed_T = int.Parse(FGetTableValue.Get_Boss_Content(info.id, "tili"));
        long m_cur_energy = DataMgr.Instance.UserData.HeroPoint.CurrentNum;
        int ret_Energy = Mathf.RoundToInt(needed_T);
        getElement<UILabel>("MonsterPanel/ProgressBarItem/lbl_count").text = string.Format("{0:N0}[{1}](-{2})[-]", m_cur_energy, "FF2200", Mathf.Abs(ret_Energy));

        getElement<UILabel>("MonsterPanel/Attack/Bg_time/Lbl_time").text = UIUsefulTool.FormatTimeStr(0);
        return ret_Energy;
    }
    /// <summary>
    /// With a hero, this publishes its id as UIHeroChangeCommon.defaultHeroID and updates the cost.
    /// Only heroState 1 makes the hero selectable; any other state shows the state text and the
    /// block overlay, and leaves m_choice_heroid at 0, so On_Attack_Hero rejects the attack.
    /// </summary>
    private void Init_Hero_info(HeroInfo _info)
    {
        if (_info == null)
        {
            m_choice_heroid = 0;
            m_Hero.GetComponent<UIButton>().normalSprite = "Hero_black";
            ShowEnergy();

            Log.E("获取的英雄的信息为空");
            return;
        }

        UIHeroChangeCommon.defaultHeroID = (int)_info.heroID;

        m_Hero.GetComponent<UIButton>().normalSprite = HeroMgr.Instance.ShowHeroIcon(_info.heroFace, 1);
        ShowEnergy((int)_info.heroID);

        if (_info.heroState == 1)
        {
            m_Hero.FindChild("lbl_name").GetComponent<UILabel>().text = _info.heroName;
            m_choice_heroid = (int)_info.heroID;
            m_Hero_block.SetActive(false);
        }
        else
        {
            m_Hero.FindChild("lbl_name").GetComponent<UILabel>().text = string.Format("{0}({1})", _info.heroName, HeroMgr.Instance.GetStateStrByState(_info.heroState));
            m_choice_heroid = 0;
            m_Hero_block.SetActive(true);
        }
    }

    private void Init_ManZu_Panel()
    {
        // Starts from the plain height; the relic branch at the end of this method may grow it.
        m_BG.height = m_manzu_height;
        getChild("MonsterPanel").gameObject.SetActive(false);

        getChild("lbl_Title").GetComponent<UILabel>().text = string.Format(I18N.T("barbarian_1"), info.level);

        Transform ManzuBarrcks = getChild("ManzuPanel");
        ManzuBarrcks.gameObject.SetActive(true);

        Transform armyItem = ManzuBarrcks.FindChild("Army_Item");

        armyItem.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("barbarian_3");
        armyItem.FindChild("spr_icon").GetComponent<UISprite>().spriteName = "Lvupreward_Armyscale";
        armyItem.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}:{1:N0}", I18N.T(ConfigMgr.Instance.getValue(info.Ainfo.AID, "key_name", "fight_arms")), info.Ainfo.ACount);
        // Ratio of the camp's remaining army to its total; for example, 300 / 1000 gives 0.3.
        armyItem.GetComponent<UISlider>().value = (float)info.Ainfo.ACount / info.Total_Army;

        Transform resItem = ManzuBarrcks.FindChild("Res_Item");
        // Builds the appkeyicon row key from the resource id; for example, Res_id 3 gives res_3.
        string res_key_index = "res_" + info.Rinfo.Res_id.ToString();

        resItem.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("barbarian_4");
        resItem.FindChild("lbl_count").GetComponent<UILabel>().text = string.Format("{0}:{1:N0}", I18N.T(ConfigMgr.Instance.getValue(res_key_index, "keyid", "appkeyicon", true)), info.Rinfo.Res_count);
        resItem.FindChild("spr_icon").GetComponent<UISprite>().spriteName = ConfigMgr.Instance.getValue(res_key_index, "name", "appkeyicon", true);
        resItem.GetComponent<UISlider>().value = (float)info.Rinfo.Res_count / info.Total_Res;

        UIButton BtnAttack = ManzuBarrcks.FindChild("Attack").GetComponent<UIButton>();
        SetButtonClickEvent(BtnAttack,On_Attack_ManZu);

		UIButton BtnMass = ManzuBarrcks.FindChild("Mass").GetComponent<UIButton>();
		// Checks run in this order: a free march slot, then league membership (SelfLeagueID 0 or
		// less means no league), then the popup closes and the mass timer page opens.
		BtnMass.onClick.Add(new EventDelegate(delegate{
			if (DataMgr.Instance.HasNotFreeMarchBar()){
				UIMgr.Instance.ShowNotHaveEnoughArmy();
				return;
			}
			else if (DataMgr.Instance.LeagueData.SelfLeagueID <= 0)
			{
				UIMgr.Instance.AddMainUINotify(I18N.T("aggregation_1"));
				return;
			}
			else
			{
				this.Close();
				UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_Select_Timer);
			}
		}));
        getElement<UILabel>(BtnAttack.transform, "lbl_time").text = I18N.T("btn_world_10");
        getElement<UILabel>(BtnMass.transform, "lbl_time").text = I18N.T("btn_world_11");
        
        // Relic info needs both a positive id and a positive level. On later rebuilds only the
        // taller height is restored, since the positions were already shifted.
        if (info.m_Relic_id > 0 && info.m_Relic_Level > 0 && !IsHolyShow)
        {
            Init_Holy_Info();
        }
        else if (info.m_Relic_id > 0 && info.m_Relic_Level > 0 && IsHolyShow)
        {
            m_BG.height = m_manzu_height + m_Holy_Add_Height;
        }
    }

    /// <summary>
    /// Fills the relic title, icon, level background and level text. It moves Attack, Mass and
    /// Res_Grid down by 82 and grows the background by the same amount. Because the shifts add up
    /// on each call, IsHolyShow limits this to one run.
    /// </summary>
    void Init_Holy_Info()
    {
        Transform holy_go = getChild("ManzuPanel/Mid_info");//神器信息ui

        getElement<UILabel>(holy_go, "Title").text = I18N.T("relic_8");
           
        getElement<UISprite>(holy_go, "Icon_hold").spriteName = FGetTableValue.Get_Relic_Type_Icon_string(info.m_Relic_id, "icon");
        getElement<UISprite>(holy_go, "Icon_hold/bg").spriteName = FGetTableValue.Get_Relic_Level_Bg_string(info.m_Relic_Level);
        getElement<UILabel>(holy_go, "Lbl_LV").text = string.Format(I18N.T("mail_68"), info.m_Relic_Level, I18N.T(FGetTableValue.Get_Relic_Type_Icon_string(info.m_Relic_id, "name")));

        Transform curtrans = getChild("ManzuPanel/Attack");
        curtrans.transform.localPosition = new Vector3(curtrans.transform.localPosition.x, curtrans.transform.localPosition.y - m_Holy_Add_Height, 0);

        curtrans = getChild("ManzuPanel/Mass");
        curtrans.transform.localPosition = new Vector3(curtrans.transform.localPosition.x, curtrans.transform.localPosition.y - m_Holy_Add_Height, 0);

        curtrans = getChild("Res_Grid");
        curtrans.transform.localPosition = new Vector3(curtrans.transform.localPosition.x, curtrans.transform.localPosition.y - m_Holy_Add_Height, 0);
        m_BG.height = m_manzu_height + m_Holy_Add_Height;

        holy_go.gameObject.SetActive(true);
        IsHolyShow = true;
    }

    /// <summary>
    /// Returns true when a weakness warning should be shown, and only below user level 9. It
    /// compares fightvalue × normal count summed over castle troops against the camp's fightvalue ×
    /// count. For example, 100 × 5 = 500 against 60 × 10 = 600 gives true.
    /// </summary>
    private bool AttackTips()
    {
        if (DataMgr.Instance.UserData.Level >= 9)
        {
            return false;
        }

        UserCastleInfo castle = DataMgr.CurCastleInfo;
        Dictionary<string, Dictionary<string, string>> fight_table = ConfigMgr.Instance.getTable("fight_arms");
        List<string> list = new List<string>(castle.Troops.Keys);

        int needed_Power = 0;

        for (int i = 0; i < list.Count; i++)
        {
            //城防军不参与战力对比
            if (fight_table[list[i]]["type"].Substring(0, 1) == "5")
            {
                // Types whose type code starts with 5 add nothing to the sum.
                needed_Power += 0;
            }
            else
            {
                int temp = castle.GetTroopNormalNum(list[i]);
                if (temp != 0)
                {
                    needed_Power += int.Parse(ConfigMgr.Instance.getValue(list[i], "fightvalue", "fight_arms", true)) * temp;
                }
            }
        }

        int monster_Power = int.Parse(ConfigMgr.Instance.getValue(info.Ainfo.AID, "fightvalue", "fight_arms")) * info.Ainfo.ACount;

        return needed_Power < monster_Power;
    }

    /// <summary>
    /// Recomputes from game time instead of decrementing, so skipped ticks cause no drift. At zero
    /// or below it stops repeating, shows 0:0 and closes the popup.
    /// </summary>
    void UpdateTime()
    {
        time_count = (int)(info.m_leftTime - (Time.time - info.gameruntime));
        if (time_count <= 0)
        {
            CancelInvoke("UpdateTime");
            m_Time.text = "0:0";

            Close();
        }
        else
        {
            UnityEngineExtends.Convert_time(time_count, m_Time);
        }
    }
    #endregion

    #region UI操作

    /// <summary>
    /// Sets the choice type before opening the shared hero picker. The result comes back through
    /// the HeroChangeCommon_HeroSelect or CancelSelectHeroMsg events.
    /// </summary>
    void On_Choice_Hero()
    {
        HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.attackmonster;

		UIMgr.Instance.OpenWithInt(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
    }

    void HeroChangeCommon_HeroSelectFunc(HeroInfo m_info)
    {
        Init_Hero_info(m_info);
    }

    void CancelSelectHeroMsg()
    {
        // Cancelling resets the slot to the no-hero state and the full cost.
        Init_Hero_info(null);
    }

    void On_Add_Energy()
    {
        Close();
		UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataOnlyUse("res_7", string.Empty));
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    /// <summary>
    /// Checks for a free march slot, then closes the popup before deciding. If AttackTips warns, a
    /// dialog asks for confirmation, and only select 1 proceeds to Go_Attack.
    /// </summary>
    void On_Attack_ManZu()
    {
		if (DataMgr.Instance.HasNotFreeMarchBar())
		{
			UIMgr.Instance.ShowNotHaveEnoughArmy();
			return;
		}
        Close();
        if (!AttackTips())
        {
            Go_Attack();
        }
        else
        {
			UIMgr.Instance.PopupDialog((select)=>{
				if(select == 1)
				{
					Go_Attack();
				}
			},I18N.T("alliance_administration_11_1"),I18N.T("research_btn_2"),
			I18N.T("research_16"),I18N.T("world_info_21"));
        }
    }

    /// <summary>
    /// Opens march preparation for the camp instead of sending a request directly.
    /// </summary>
    void Go_Attack()
    {
        march_pre_info marchInfo = new march_pre_info();
        marchInfo.m_type = march_Type.tribeCastle_go;
        marchInfo.KindomId = DataMgr.Instance.CSPointInfo.kingid;
        marchInfo.Pos = DataMgr.Instance.CSPointInfo.GridPos;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_marchPrepare, marchInfo as System.Object);
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    void On_Mass_ManZu(GameObject go)
    {
        Close();
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    /// <summary>
    /// Checks run in order: a free march slot, the research_need entry being present in
    /// cityTechnology, a selectable hero, then enough energy. The request is sent only after all of
    /// them pass.
    /// </summary>
    void On_Attack_Hero()
    {
		if (DataMgr.Instance.HasNotFreeMarchBar()){
			UIMgr.Instance.ShowNotHaveEnoughArmy();
			return;
		}
		//增加怪物进攻需要解锁科技tips
		string researchkey = FGetTableValue.Get_Boss_Content(DataMgr.Instance.CSPointInfo.CastleId, "research_need");
		if(researchkey != string.Empty && researchkey != "NA"){
			int   ke = int.Parse(researchkey);
			if (!DataMgr.Instance.TechMgr.cityTechnology.ContainsKey(ke))
			{
				
				string label= string.Format(I18N.T("prompt_info_79"),I18N.T(ConfigMgr.Instance.getValue(ke, "key_1", "Research")));
				
				UIMgr.Instance.AddMainUINotify(label);
				
				return ;
			}
		}

        // This local shadows the info field for the rest of the method.
        marchinfo info = new marchinfo();

        info.MType = march_Type.hero_go;
        info.Kingdom_id = DataMgr.Instance.CSPointInfo.kingid;
        info.Target = DataMgr.Instance.CSPointInfo.GridPos;
        info.HeroID = m_choice_heroid;

        if (m_choice_heroid == 0)
        {
            UIMgr.Instance.PopupDialog((System.Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"),I18N.T("prompt_info_75"));
            return;
        }

        // Compares against the reduced cost shown for the chosen hero.
        if (DataMgr.Instance.UserData.HeroPoint.CurrentNum < ShowEnergy(m_choice_heroid))
        {
            UIMgr.Instance.PopupDialog((System.Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_76"));
            return;
        }

        // March_Time was just refreshed for the same hero by the ShowEnergy call in the energy
        // check.
        C2S.ProtoKingdomMgr.Send_march_Request(info, March_Time);
        Close();
        UIHeroChangeCommon.defaultHeroID = 0;
    }

    private void OnReturn()
    {
        Close();
        UIHeroChangeCommon.defaultHeroID = 0;

    }
    #endregion
}
