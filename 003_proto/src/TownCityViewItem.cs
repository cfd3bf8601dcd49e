/*
 * Fills and drives one row of the city list for a single castle. SetInfo copies the castle's name,
 * level, coordinates, race, king label and magic bar into labels. It also writes a coordinate
 * label that BtnEventGotoMap later parses back to jump to the map. Awake wires the rename and
 * change-race buttons and subscribes to the SelfMagic and race-change events, which OnDestroy
 * removes. Two repeating Unity invokes run countdowns: UpdataTimeSecond for the active self buff,
 * and CalcuateChangeRaceTime for the race-change cooldown.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//城市列表界面的数据显示
public class TownCityViewItem : MonoBehaviour
{   
	public UserCastleInfo m_UserCastleInfo;     //对应的城市数据
    public int  CityID;                 //对应的城市id
    public UILabel cityName;            //城市名称
    public UILabel xyz;                 //城市坐标

	public UILabel race;				//种族

    public UILabel kingName;            //城主名称
    public UIProgressBar magicValu;         //城主魔法值条值
    public UILabel ibarLable;           //魔法值数字显示

    public GameObject ReNameButton;     //修改名称按钮

    public UILabel Lvshow;              //领地等级
	public GameObject ChangeRace;		//改变种族按钮

    //--------------

    public CityReNameUI RenameUI;              //重命名UI

    //-----------
    public UILabel MagicLable_left;	//魔法状态栏 - 标题
    public UILabel MagicLable_cent;    //魔法状态栏 - 魔法名称
    public UILabel MagicLable_right;   //魔法状态栏 - 施放魔法时间

    //----------
    public UILabel LabelPos;           //城市坐标栏
    public UILabel magicLable;         //魔法状态栏
	public UILabel m_lbl_Time;				//种族改变时间

	public UISprite spr_City; //城市图标

    //下面是魔法计时
	private int m_race_change_time = 0;
    private int _allSecent;
    private string _magicname;
    private string _strmagicLableLeft;
    private string _strmagicLableRight;
    private string _updateResult;
	#region 初始化 及 事件消息处理

	/// <summary>
	/// Shows or hides the three magic-status labels together.
	/// </summary>
	void LableShow(bool bo) // 魔法栏显示
    {
        MagicLable_left.gameObject.SetActive(bo);
        MagicLable_cent.gameObject.SetActive(bo);
        MagicLable_right.gameObject.SetActive(bo);
    }

    protected void Awake()
    {
        // The magic labels start hidden and appear only after a SelfMagic event arrives while
        // viewing one's own castle.
        LableShow(false);
        UIEventListener.Get(ReNameButton.transform).onClick = ReNameButtonFunc;
		if(ChangeRace)
		{
			// The change-race button's visibility follows the current castle in DataMgr, not the
			// castle this row shows.
			ChangeRace.transform.SetActive (DataMgr.CurCastleInfo.Race != RaceType.none);
			UIEventListener.Get(ChangeRace.transform).onClick = ChangeRaceButtonFunc;
		}
        else
            Log.ETag("ui", "ChangeRace is null");

        EventSysteam.SelfMagic += SelfMagicFunc;
		EventMgr.Instance.AddEventListener<UserCastleInfo>(GameEventType.GE_OnCastle_Race_Change, UpdateCityRace);
        RenameUI.gameObject.SetActive(false);
    }

	private void UpdateCityRace(CoreEvent<UserCastleInfo> e)
	{
		// Only events for the castle shown by this row restart its cooldown and refresh the race
		// text. CityID is set in SetInfo.
		if (e.Data == null)
			return;
		if (e.Data.GUID == CityID)
		{
			Set_Race_Change_Time (e.Data);
			race.text = string.Format (I18N.T("city_info_11"), I18N.T (string.Format ("race_name_{0}", (int)e.Data.Race)));
		}
	}

    void OnDestroy()
    {
        EventSysteam.SelfMagic -= SelfMagicFunc;
		EventMgr.Instance.RemoveEventListener<UserCastleInfo>(GameEventType.GE_OnCastle_Race_Change, UpdateCityRace);
    }

    /// <summary>
    /// When op_type is 0, the labels are shown, refilled from the buff data, and the per-second
    /// countdown starts after a one-second delay. Any other op_type hides them.
    /// </summary>
    void SelfMagicFunc()
    {
        if (TownHallMgr.Instance.op_type == 0)//自己
        {
            LableShow(true);
            ChangeMagicLableInfo();//新贴图

            // Each SelfMagic event cancels the running one-second repeat before starting a new one.
            CancelInvoke("UpdataTimeSecond");
            InvokeRepeating("UpdataTimeSecond", 1, 1);
        }
        else
        {
            LableShow(false);
        }
    }

    //数据变化， 魔法栏显示
    void ChangeMagicLableInfo()
    {
        // Reads the buff for TownHallMgr's castle. If none exists, the labels keep their old text,
        // and _allSecent keeps its previous value for the countdown.
        if (TownHallMgr.Instance.SelfBuffByCityIDGroup.ContainsKey(TownHallMgr.Instance.Castle.GUID))
        {
            TownHallMgr.SelfBuffInfo tempInfo = TownHallMgr.Instance.SelfBuffByCityIDGroup[TownHallMgr.Instance.Castle.GUID];
            int leftTime = tempInfo.left_time;
            _allSecent = tempInfo.left_time;
            int buffID = (int)tempInfo.buff_id;
            string str = SetGenTime(leftTime);//结束时间

            _magicname = UnityEngine.FGetTableValue.Get_magic_skill_Str(buffID, "key_name");
            _magicname = I18N.T(_magicname);
            _strmagicLableLeft = (I18N.T("btn_city_management_29"));
            _strmagicLableRight = (I18N.T("btn_city_management_30"));
            MagicLable_left.text = _strmagicLableLeft;
            MagicLable_cent.text = _magicname;

            Debug.LogError("========" + _magicname.Length);
            RechangeColorString(buffID, MagicLable_cent);//颜色

            // The right-hand title is kept so each countdown tick can rebuild the text as title
            // plus remaining time.
            _updateResult = _strmagicLableRight;
            string result = String.Format("{0}{1}", _strmagicLableRight, str);

            MagicLable_right.text = result;
        }
    }

    /// <summary>
    ///  获取结束时间
    /// </summary>
    public string SetGenTime(int genTime)
    {
        DateTime systemTime;
        string str;
        DateTime sytemDateTime = DateTime.Now;
        systemTime = DateTime.Parse(sytemDateTime.ToString("00:00:00")).AddSeconds(genTime);
        str = GetTimeString(systemTime.Hour) + ":" + GetTimeString(systemTime.Minute) + ":" + GetTimeString(systemTime.Second) + " ";
        return str;
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    protected void UpdataTimeSecond()
    {
        // Counts down one second per call. At zero it clamps, cancels itself, and still writes a
        // final "00:00:00".
        _allSecent--;
        if (_allSecent <= 0)
        {
            _allSecent = 0;
            CancelInvoke("UpdataTimeSecond");
        }
        string str = SetGenTime(_allSecent);
        string result = String.Format("{0}{1}", _updateResult, str);
        MagicLable_right.text = result;
    }

    /// <summary>
    /// 结束时间
    /// </summary>
    private string GetTimeString(int time)
    {
        string timeStr;
        // Pads single digits to two characters, so 5 becomes "05" and 12 stays "12".
        if (time >= 10)
        {
            timeStr = time.ToString();
        }
        else
        {
            timeStr = "0" + time;
        }

        return timeStr;
    }

    /// <summary>
    /// 设置城池数据
    /// </summary>
    public void SetInfo(UserCastleInfo userCastleInfo)
    {
        m_UserCastleInfo = userCastleInfo;

        cityName.text = m_UserCastleInfo.Name;
        CityID = m_UserCastleInfo.GUID;
        // The sprite is looked up by child path on each call, replacing whatever was assigned in
        // the inspector.
        spr_City = base.transform.FindChild("TopView/spr_City").GetComponent<UISprite>();
        m_UserCastleInfo.SetCastleFace(spr_City);

        Lvshow.text = string.Format("{0}{1}", "Level", m_UserCastleInfo.Level);

        LabelPos.text = (I18N.T("city_info_2"));
        magicLable.text = (I18N.T("city_info_5"));
        // The markup colours and underlines the label to look like a link. BtnEventGotoMap parses
        // this exact layout, so the format and that parser must change together.
        xyz.text = string.Format("[1C86EE][u]K:{0} X:{1} Y:{2}[/u][-]", m_UserCastleInfo.KingID, m_UserCastleInfo.Pos.x, m_UserCastleInfo.Pos.y);
        //跳去坐标
        UIEventListener.Get(xyz).onClickTransform = BtnEventGotoMap;

		if (m_UserCastleInfo.Race != RaceType.none)
		{
			race.gameObject.SetActive (true);
			race.text = string.Format(I18N.T("city_info_11"), I18N.T(string.Format("race_name_{0}", (int)m_UserCastleInfo.Race)));
		} 
		else
		{
			// A castle without a race shows a fixed localized text in place of a race name.
			race.text = string.Format(I18N.T("city_info_11"), I18N.T("player_guide_10"));
		}
		Set_Race_Change_Time (m_UserCastleInfo);
        //加上KingID
        string temp = string.Format("{0}{1}#{2}", I18N.T("city_info_10"), I18N.T("King_name_1"), DataMgr.CKingID);
        kingName.text = temp;

        // The bar is filled only when capacity is nonzero, which avoids dividing by zero. With
        // zero capacity the bar keeps its previous value, but the numeric label is still written.
        // For example, 30/120 fills the bar to 0.25.
        if (m_UserCastleInfo.Res_magic.StoreNum != 0)
        {
            float value = (float)m_UserCastleInfo.Res_magic.CurrentNum / (float)m_UserCastleInfo.Res_magic.StoreNum;
            magicValu.value = value;
        }
        ibarLable.text = string.Format("{0}/{1}", m_UserCastleInfo.Res_magic.CurrentNum, m_UserCastleInfo.Res_magic.StoreNum);
    }

    /// <summary>
    /// 重命名UI界面打开处理
    /// </summary>
    void ReNameButtonFunc()
    {
        RenameUI.gameObject.SetActive(true);
        RenameUI.CityName.text = m_UserCastleInfo.Name;
        RenameUI.cityID = m_UserCastleInfo.GUID;
        //两次打开 icon未刷新
        List<UserCastleInfo> tempCIlist = DataMgr.Instance.CastlesInfo;

        // Finds the first castle in DataMgr with the same name and draws its face into the rename
        // dialog's icon on each open.
        for (int i = 0; i < tempCIlist.Count; i++)
        {
            if (tempCIlist[i].Name == m_UserCastleInfo.Name)
            {
                tempCIlist[i].SetCastleFace(RenameUI.IconSp);
                break;
            }
        }
    }

	/// <summary>
	/// Stores the remaining cooldown and updates visibility. Only a positive time starts the
	/// one-second repeat, which runs immediately with no delay and replaces any countdown already
	/// running.
	/// </summary>
	private void Set_Race_Change_Time(UserCastleInfo castle)
	{
		if (castle != null) 
		{
			int time = castle.ChangeRaceLeftTime;
			ShowTime (time);
			m_race_change_time = time;
			if (time > 0) 
			{
				CancelInvoke ("CalcuateChangeRaceTime");
				InvokeRepeating ("CalcuateChangeRaceTime", 0f, 1f);
			}
		}
	}

	private void ShowTime(int leftTime)
	{
		// The timer label shows while the cooldown runs. The change-race button shows only once it
		// has ended and the current castle in DataMgr has a race.
		m_lbl_Time.gameObject.SetActive(leftTime > 0);
		ChangeRace.gameObject.SetActive(leftTime <= 0 && DataMgr.CurCastleInfo.Race != RaceType.none);
	}

	protected void CalcuateChangeRaceTime()
	{
		// Shows the value, then decrements it. Starting at 2 shows (2), then (1); the third call
		// finds 0, stops the repeat and swaps the timer label for the button.
		if (m_race_change_time > 0) {
			m_lbl_Time.text = string.Format ("({0})", UIUsefulTool.FormatTimeStr (m_race_change_time));
			m_race_change_time--;
		} else
		{
			CancelInvoke("CalcuateChangeRaceTime");
			ShowTime(m_race_change_time);
		}
	} 
	#endregion

    /// <summary>
    /// 魔法条文字颜色改变
    /// </summary>
    static void RechangeColorString(int magicId, UILabel magicNameLab)
    {
        // The colour_bottom cell holds three 0–255 components separated by '|'. "255|128|0"
        // becomes roughly (1, 0.502, 0). An empty cell, or one without exactly three parts, leaves
        // the label colour unchanged.
        string temp = UnityEngine.FGetTableValue.Get_magic_skill_Str(magicId, "colour_bottom");
        if (string.IsNullOrEmpty(temp))
            return;

        string[] arr = temp.Split(new char[] { '|' });
        if (arr.Length != 3)
        {
            Log.ETag("cfg", "error cfg id {0} field {1} table {2} cell {3}",
                magicId,
                "colour_bottom",
                "magic_skill",
                temp);
            return;
        }

        var red = float.Parse(arr[0]);
        var green = float.Parse(arr[1]);
        var blue = float.Parse(arr[2]);
        Log.I("build", red + " _" + green + " _" + blue);

        magicNameLab.color = new Color(red / 255, green / 255, blue / 255); ;
    }

	private void ChangeRaceButtonFunc()
	{
		// The race-select page opens with argument 0, and only when the current castle has a race.
		if (DataMgr.CurCastleInfo.Race != RaceType.none)
		{
			UIMgr.Instance.OpenWithInt (EUIPage.UI_RaceSelect, 0);
		}
	}

    private void BtnEventGotoMap(Transform btn)
    {
        // Trace for "[1C86EE][u]K:3 X:120 Y:45[/u][-]": cutting at "[/u]" leaves "...K:3 X:120
        // Y:45". Text from 'Y' minus two characters gives "45". Cutting at 'Y' leaves "...X:120 ",
        // and text from 'X' with spaces removed, minus two characters, gives "120". The K value is
        // not used.
        string coordinate = btn.GetComponent<UILabel>().text;
        
        coordinate = coordinate.Remove(coordinate.IndexOf("[/u]"));
        string yPosStr = coordinate.Substring(coordinate.IndexOf('Y'));
        yPosStr = yPosStr.Substring(2);
        coordinate = coordinate.Remove(coordinate.IndexOf('Y'));
        string xPosStr = coordinate.Substring(coordinate.IndexOf('X'));
        xPosStr = xPosStr.Replace(" ", null);
        xPosStr = xPosStr.Substring(2);

        // Jumps using DataMgr.CKingID and the parsed coordinates, then closes the town hall page.
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, new Vctor2(int.Parse(xPosStr), int.Parse(yPosStr)), true);
        UIMgr.Instance.Close(EUIPage.UI_TownHall);
    }
}
