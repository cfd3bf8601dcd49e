/*
 * Shows a settings screen: it labels seven switches from the player_set table, sets them from the
 * seven-digit role config string held by DataMgr or from table defaults, and keeps a parallel list
 * of '1'/'0' strings. A switch change updates that list at index ID minus one. Music and sound
 * also take effect at once through PlayerPrefs and the audio manager, upload log starts a log
 * upload, and castle name raises an event. Closing sends the joined string to the game server, and
 * a success reply stores it back in DataMgr.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UISysteamSet : UIBase
{
	/// <summary>
	/// The prefab named by UIAssetName is fetched from ui.ab through the onLoadRes callback.
	/// </summary>
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(this.onLoadRes), "ui.ab", new string[]
		{
			this.UIAssetName
		});
	}

	/// <summary>
	/// The back action goes through the same path as the return button, so the settings are sent to
	/// the server either way.
	/// </summary>
	public override void ClickReturnBack()
	{
		this.Btn_returnFunc();
	}

	/// <summary>
	/// Reads rows 1 to 5 and 7 of player_set; row 6 is not read, and the upload-log texts are fixed
	/// English strings. A missing row or field throws KeyNotFoundException.
	/// </summary>
	protected override void fillContent()
	{
		this.TopTitle = base.getElement<UILabel>("Top/lbl_Title");
		this.TopTitle.text = I18N.T("player_set_name_6");
		this.Btn_return = base.getChild("Top/Btn_Return");
		UIEventListener.Get(this.Btn_return).onClick = new UIEventListener.VoidDelegate(this.Btn_returnFunc);
		string roleConfigStr = DataMgr.Instance.RoleConfigStr;
		Log.DTag("systemset", "fillContent config {0}", new object[]
		{
			roleConfigStr
		});
		Transform transform = base.getChild("DragPanel/Panel");
		Dictionary<string, Dictionary<string, string>> table = ConfigMgr.Instance.getTable("player_set");
		this.sprMusic = base.getElement<UISprite>(transform, "Item1/Item1/Icon");
		this.sprSound = base.getElement<UISprite>(transform, "Item1/Item2/Icon");
		this.lblMusic = base.getElement<UILabel>(transform, "Item1/Item1/lbl_Exp");
		this.lblSound = base.getElement<UILabel>(transform, "Item1/Item2/lbl_Exp");
		this.lblTaskTip = base.getElement<UILabel>(transform, "Item2/Item3/lbl_Exp");
		this.lblAutoTrans = base.getElement<UILabel>(transform, "Item3/Item3/lbl_Exp");
		this.lblAutoFollow = base.getElement<UILabel>(transform, "Item4/Item3/lbl_Exp");
		this.lblCastleName = base.getElement<UILabel>(transform, "Item6/Item3/lbl_Exp");
		this.lblUploadLog = base.getElement<UILabel>(transform, "Item5/Item3/lbl_Exp");
		this.titleSet = base.getElement<UILabel>(transform, "Item1/Titel_bg/Label");
		this.titleTip = base.getElement<UILabel>(transform, "Item2/Titel_bg/Label");
		this.titleTranslate = base.getElement<UILabel>(transform, "Item3/Titel_bg/Label");
		this.titleFollow = base.getElement<UILabel>(transform, "Item4/Titel_bg/Label");
		this.titleCastleName = base.getElement<UILabel>(transform, "Item6/Titel_bg/Label");
		this.titleUploadLog = base.getElement<UILabel>(transform, "Item5/Titel_bg/Label");
		this.btnMusic = base.getElement<mSwitchButton>(transform, "Item1/Item1/SwitchBtn");
		this.btnSound = base.getElement<mSwitchButton>(transform, "Item1/Item2/SwitchBtn");
		this.btnTaskTip = base.getElement<mSwitchButton>(transform, "Item2/Item3/SwitchBtn");
		this.btnAutoTrans = base.getElement<mSwitchButton>(transform, "Item3/Item3/SwitchBtn");
		this.btnAutoFollow = base.getElement<mSwitchButton>(transform, "Item4/Item3/SwitchBtn");
		this.btnCastleName = base.getElement<mSwitchButton>(transform, "Item6/Item3/SwitchBtn");
		this.btnUploadLog = base.getElement<mSwitchButton>(transform, "Item5/Item3/SwitchBtn");
		this.sprMusic.spriteName = table[1.ToString()]["icon"];
		this.sprSound.spriteName = table[2.ToString()]["icon"];
		this.lblMusic.text = I18N.T(table[1.ToString()]["key_name"]);
		this.lblSound.text = I18N.T(table[2.ToString()]["key_name"]);
		this.lblTaskTip.text = I18N.T(table[3.ToString()]["key_name"]);
		this.lblAutoTrans.text = I18N.T(table[4.ToString()]["key_name"]);
		this.lblAutoFollow.text = I18N.T(table[5.ToString()]["key_name"]);
		this.lblCastleName.text = I18N.T(table[7.ToString()]["key_name"]);
		this.lblUploadLog.text = "Upload Client Log To Server";
		this.titleSet.text = I18N.T(table[1.ToString()]["key_type_name"]);
		this.titleTip.text = I18N.T(table[3.ToString()]["key_type_name"]);
		this.titleTranslate.text = I18N.T(table[4.ToString()]["key_type_name"]);
		this.titleFollow.text = I18N.T(table[5.ToString()]["key_type_name"]);
		this.titleCastleName.text = I18N.T(table[7.ToString()]["key_type_name"]);
		this.titleUploadLog.text = "Upload Log";
		// A seven-character string holds one digit per switch with position = ID - 1, so position
		// 5 is upload log and 6 is castle name; any nonzero digit means on. Example: '1101100'
		// turns on music, sound, auto translate and auto follow and leaves task tip, upload log
		// and castle name off. A non-digit throws FormatException.
		if (roleConfigStr.Length == 7)
		{
			this.blMusic = (int.Parse(roleConfigStr[0].ToString()) != 0);
			this.blSound = (int.Parse(roleConfigStr[1].ToString()) != 0);
			this.blTaskTip = (int.Parse(roleConfigStr[2].ToString()) != 0);
			this.blAutoTrans = (int.Parse(roleConfigStr[3].ToString()) != 0);
			this.blAutoFollow = (int.Parse(roleConfigStr[4].ToString()) != 0);
			this.blCastleName = (int.Parse(roleConfigStr[6].ToString()) != 0);
			this.blUploadLog = (int.Parse(roleConfigStr[5].ToString()) != 0);
		}
		else
		{
			// Without a seven-character string, each switch is on unless its initial cell is 2,
			// and upload log starts off.
			this.blMusic = (int.Parse(table[1.ToString()]["initial"]) != 2);
			this.blSound = (int.Parse(table[2.ToString()]["initial"]) != 2);
			this.blTaskTip = (int.Parse(table[3.ToString()]["initial"]) != 2);
			this.blAutoTrans = (int.Parse(table[4.ToString()]["initial"]) != 2);
			this.blAutoFollow = (int.Parse(table[5.ToString()]["initial"]) != 2);
			this.blCastleName = (int.Parse(table[7.ToString()]["initial"]) != 2);
			this.blUploadLog = false;
		}
		// Added in ID order so values[id - 1] matches each switch; the list is appended to, so it
		// holds exactly seven entries only after one call on a new instance.
		this.values.Add(this.blMusic ? "1" : "0");
		this.values.Add(this.blSound ? "1" : "0");
		this.values.Add(this.blTaskTip ? "1" : "0");
		this.values.Add(this.blAutoTrans ? "1" : "0");
		this.values.Add(this.blAutoFollow ? "1" : "0");
		this.values.Add(this.blUploadLog ? "1" : "0");
		this.values.Add(this.blCastleName ? "1" : "0");
		this.btnMusic.value = this.blMusic;
		this.btnSound.value = this.blSound;
		this.btnTaskTip.value = this.blTaskTip;
		this.btnAutoTrans.value = this.blAutoTrans;
		this.btnAutoFollow.value = this.blAutoFollow;
		this.btnCastleName.value = this.blCastleName;
		this.btnUploadLog.value = this.blUploadLog;
		// Each switch passes its ID so OnClickSwitchBtn can find its slot in values.
		this.btnMusic.onSwich.Add(new EventDelegate(delegate()
		{
			this.OnClickSwitchBtn(1, this.btnMusic);
		}));
		this.btnSound.onSwich.Add(new EventDelegate(delegate()
		{
			this.OnClickSwitchBtn(2, this.btnSound);
		}));
		this.btnTaskTip.onSwich.Add(new EventDelegate(delegate()
		{
			this.OnClickSwitchBtn(3, this.btnTaskTip);
		}));
		this.btnAutoTrans.onSwich.Add(new EventDelegate(delegate()
		{
			this.OnClickSwitchBtn(4, this.btnAutoTrans);
		}));
		this.btnAutoFollow.onSwich.Add(new EventDelegate(delegate()
		{
			this.OnClickSwitchBtn(5, this.btnAutoFollow);
		}));
		this.btnCastleName.onSwich.Add(new EventDelegate(delegate()
		{
			this.OnClickSwitchBtn(7, this.btnCastleName);
		}));
		this.btnUploadLog.onSwich.Add(new EventDelegate(delegate()
		{
			this.OnClickSwitchBtn(6, this.btnUploadLog);
		}));
		// Writes the normalized string back at once, e.g. replacing a string of the wrong length
		// with one built from the table defaults.
		DataMgr.Instance.RoleConfigStr = this.GetConfigString();
	}

	private string GetConfigString()
	{
		return string.Join(string.Empty, this.values.ToArray());
	}

	/// <summary>
	/// IDs 3, 4 and 5 only change values here; they reach DataMgr and the server when the screen is
	/// closed.
	/// </summary>
	private void OnClickSwitchBtn(int id, object bar)
	{
		bool value = (bar as mSwitchButton).value;
		this.values[id - 1] = (value ? "1" : "0");
		if (id - 1 == 0)
		{
			// RoleConfigStr is updated before GetConfig so the flag read back from DataMgr is the
			// new one.
			DataMgr.Instance.RoleConfigStr = this.GetConfigString();
			bool config = DataMgr.Instance.GetConfig(RoleConfigType.Music);
			if (config)
			{
				// Stores 1 for on and 2 for off.
				PlayerPrefs.SetInt("Voice_M_str", 1);
				GameMgr.Instance.mAudioMgr.SetCanPlayBgMusic(true);
				// Only the city, kingdom and alliance scenes restart a track, and the alliance
				// scene reuses the city music.
				if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
				{
					Log.D("OnClickSwitchBtn city_BGMusic", new object[0]);
					GameMgr.Instance.mAudioMgr.PlayBgMusic("city_BGMusic");
				}
				if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
				{
					GameMgr.Instance.mAudioMgr.PlayBgMusic("Kingdom_BGMusic");
				}
				if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
				{
					Log.D("OnClickSwitchBtn city_BGMusic", new object[0]);
					GameMgr.Instance.mAudioMgr.PlayBgMusic("city_BGMusic");
				}
			}
			else
			{
				PlayerPrefs.SetInt("Voice_M_str", 2);
				GameMgr.Instance.mAudioMgr.SetCanPlayBgMusic(false);
			}
		}
		else if (id - 1 == 1)
		{
			DataMgr.Instance.RoleConfigStr = this.GetConfigString();
			bool config2 = DataMgr.Instance.GetConfig(RoleConfigType.Sound);
			Debug.LogError(config2);
			if (config2)
			{
				PlayerPrefs.SetInt("Voice_E_str", 1);
				GameMgr.Instance.mAudioMgr.SetCanPlayEffectSound(true);
			}
			else
			{
				PlayerPrefs.SetInt("Voice_E_str", 2);
				GameMgr.Instance.mAudioMgr.SetCanPlayEffectSound(false);
			}
		}
		else if (id - 1 == 5)
		{
			// Runs on every toggle of this switch, whether it was turned on or off.
			GameMgr.Instance.StartUpLoadLogFile();
		}
		else if (id - 1 == 6)
		{
			EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_CastleNameStatusChanged, value));
		}
	}

	/// <summary>
	/// On error_code 0 it copies the current values into DataMgr; on any other code DataMgr keeps
	/// its last string, which already includes music and sound changes written directly.
	/// </summary>
	private void OnSetOptionsResponse(byte[] msg)
	{
		s2c_set_config_response s2c_set_config_response = Serialize.Gamelogic_Deserialize<s2c_set_config_response>(msg);
		if (s2c_set_config_response.error_code == 0)
		{
			DataMgr.Instance.RoleConfigStr = this.GetConfigString();
			Log.DTag("systemset", "OnSetOptionsResponse config {0}", new object[]
			{
				DataMgr.Instance.RoleConfigStr
			});
		}
		else
		{
			Debug.LogError("设置失败");
		}
	}

	/// <summary>
	/// Sends the current string under type role_cfg and closes without waiting; the response
	/// handler later reads values from this closed instance.
	/// </summary>
	private void Btn_returnFunc()
	{
		string configString = this.GetConfigString();
		Log.DTag("systemset", "Btn_returnFunc config {0}", new object[]
		{
			configString
		});
		c2s_set_config_request c2s_set_config_request = new c2s_set_config_request();
		c2s_set_config_request.type = "role_cfg";
		c2s_set_config_request.config = configString;
		byte[] protocolBuffer = Serialize.GetProtocolBuffer<c2s_set_config_request>(c2s_set_config_request);
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_set_config_request, protocolBuffer, new NetCall(this.OnSetOptionsResponse));
		this.Close();
	}

	/// <summary>
	/// IDs are row ids in player_set and one more than the switch's position in values and in the
	/// config string.
	/// </summary>
	public const int IDMusic = 1;

	public const int IDSound = 2;

	public const int IDTaskTip = 3;

	public const int IDAutoTranslate = 4;

	public const int IDAutoFollow = 5;

	public const int IDCastleName = 7;

	public const int IDUploadLog = 6;

	private UILabel TopTitle;

	private Transform Btn_return;

	private mSwitchButton SwitchPanel_voiceM;

	private mSwitchButton SwitchPanel_voiceE;

	private UISprite sprMusic;

	private UISprite sprSound;

	private mSwitchButton btnMusic;

	private mSwitchButton btnSound;

	private mSwitchButton btnTaskTip;

	private mSwitchButton btnAutoTrans;

	private mSwitchButton btnAutoFollow;

	private mSwitchButton btnCastleName;

	private mSwitchButton btnUploadLog;

	private UILabel lblMusic;

	private UILabel lblSound;

	private UILabel lblTaskTip;

	private UILabel lblAutoTrans;

	private UILabel lblAutoFollow;

	private UILabel lblCastleName;

	private UILabel lblUploadLog;

	private UILabel titleSet;

	private UILabel titleTip;

	private UILabel titleTranslate;

	private UILabel titleFollow;

	private UILabel titleCastleName;

	private UILabel titleUploadLog;

	private bool blMusic;

	private bool blSound;

	private bool blTaskTip;

	private bool blAutoTrans;

	private bool blAutoFollow;

	private bool blCastleName;

	private bool blUploadLog;

	private readonly string UIAssetName = "Personal_settingsUI";

	/// <summary>
	/// One '1' or '0' per switch at index ID - 1, joined without separators to form the config
	/// string.
	/// </summary>
	private readonly List<string> values = new List<string>();
}
