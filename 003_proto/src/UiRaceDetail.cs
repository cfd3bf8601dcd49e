/// <summary>
/// UiRaceDetail.cs
/// 描述：种族详情界面的示图类。
/// </summary>
public class UiRaceDetail : UIBase
{
	private UILabel rDet_Title;
	private UILabel rDet_Type;
	private UILabel rDet_CharaInfo;

	private UISprite rDet_SpArmyPic;
	private UILabel rDet_SpArmyName;
	private UILabel rDet_SpArmyInfo;

	private UISprite rDet_SpBudPic;
	private UILabel rDet_SpBudName;
	private UILabel rDet_SpBudInfo;

	private UILabel rDet_SpExplain;

	/// <summary>
	/// Race id to display; it stays -1 until fillContent reads the window argument.
	/// </summary>
	private int curSelRace = -1;

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "RaceDetailUI" });
	}

	protected override void fillContent()
	{
		// The argument must be an int race id; every config and localization lookup in
		// InitDetailPanel depends on it.
		curSelRace = GetArgData<int>();

		var btn = getChild("BlackBg");
		// Both the dark backdrop and the close button route to CloseWindow, which also handles the
		// camera.
		UIEventListener.Get(btn).onClick = CloseWindow;

		btn = getChild("Btn_Close");
		UIEventListener.Get(btn).onClick = CloseWindow;

		InitDetailPanel();

		//设置种族详情界面的摄像机和场景烟雾效果。防止死亡界面的烟雾效果异常。
		Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, false, false);
		Director.Instance.ResetCam(CameraType.ExtendUiCamera);
	}

	private void CloseWindow()
	{
		Close();
		// The extended UI camera switched off in fillContent is switched back on only if the race
		// selection page is still open.
		if (UIMgr.Instance.GetPage(EUIPage.UI_RaceSelect) != null)
		{
			Director.Instance.SetCameraOn(CameraType.ExtendUiCamera, true);
		}
	}

	private void InitDetailPanel()
	{
		// Each lookup is used without a null check, so every one of these paths must exist in the
		// RaceDetailUI prefab.
		rDet_Title = getChild("temp_BG/PosName").GetComponent<UILabel>();
		rDet_Type = getChild("lbl_TypeName").GetComponent<UILabel>();
		rDet_CharaInfo = getChild("InfoTitle1/lbl_SpText").GetComponent<UILabel>(); ;

		rDet_SpArmyPic = getChild("InfoTitle2/spr_Pic").GetComponent<UISprite>();
		rDet_SpArmyName = getChild("InfoTitle2/lbl_Name").GetComponent<UILabel>(); ;
		rDet_SpArmyInfo = getChild("InfoTitle2/lbl_Exp").GetComponent<UILabel>(); ;

		rDet_SpBudPic = getChild("InfoTitle3/spr_Pic").GetComponent<UISprite>();
		rDet_SpBudName = getChild("InfoTitle3/lbl_Name").GetComponent<UILabel>(); ;
		rDet_SpBudInfo = getChild("InfoTitle3/lbl_Exp").GetComponent<UILabel>(); ;

		rDet_SpExplain = getChild("Tag/lbl_Info").GetComponent<UILabel>(); ;

		// The race row in "city_race" supplies two ids. The spArmy id indexes "fight_arms" and the
		// spBuild id indexes "city_building", each giving an icon, a name key and a description
		// key.
		var army_id = ConfigMgr.Instance.getValue(curSelRace.ToString(), "spArmy", "city_race", true);
		var bud_id = ConfigMgr.Instance.getValue(curSelRace.ToString(), "spBuild", "city_race", true);

		// Keys are built from the race id, so race 3 reads "race_name_3", "race_type_3" and
		// "race_spinfo_3".
		rDet_Title.text = I18N.T(string.Format("race_name_{0}", curSelRace));
		rDet_Type.text = I18N.T(string.Format("race_type_{0}", curSelRace));
		rDet_CharaInfo.text = I18N.T(string.Format("race_spinfo_{0}", curSelRace));

		rDet_SpArmyPic.spriteName = ConfigMgr.Instance.getValue(army_id, "icon", "fight_arms", true);
		var key = ConfigMgr.Instance.getValue(army_id, "key_name", "fight_arms", true);
		rDet_SpArmyName.text = I18N.T(key);
		key = ConfigMgr.Instance.getValue(army_id, "description_key", "fight_arms", true);
		rDet_SpArmyInfo.text = I18N.T(key);

		rDet_SpBudPic.spriteName = ConfigMgr.Instance.getValue(bud_id, "icon", "city_building", true);
		key = ConfigMgr.Instance.getValue(bud_id, "key_name", "city_building", true);
		rDet_SpBudName.text = I18N.T(key);
		// The building table calls its description column "key_description", unlike
		// "description_key" in the arms table.
		key = ConfigMgr.Instance.getValue(bud_id, "key_description", "city_building", true);
		rDet_SpBudInfo.text = I18N.T(key);

		// Section titles, the close label and the Tag text use fixed keys and are the same for
		// every race.
		var lblText = getElement<UILabel>("InfoTitle1/lbl_Title1");
		lblText.text = I18N.T("race_info_9");

		lblText = getElement<UILabel>("InfoTitle2/lbl_Title2");
		lblText.text = I18N.T("race_info_10");

		lblText = getElement<UILabel>("InfoTitle3/lbl_Title3");
		lblText.text = I18N.T("race_info_11");

		lblText = getElement<UILabel>("Btn_Close/Label");
		lblText.text = I18N.T("race_info_13");

		lblText = getElement<UILabel>("Tag/lbl_Info");
		lblText.text = I18N.T("race_info_21");
	}
}
