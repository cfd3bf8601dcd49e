/*
 * Search popup where the player picks one of seven target kinds with toggles and a level with an
 * input, a slider and plus/minus buttons, then asks the game server for a matching map point near
 * the camera. The chosen kind and level start from GameMgr.Instance.m_playerprefsCfg and are
 * written back in Dispose and on search. Input and slider feed each other through OnInputChanged
 * and OnSliderChanged, both scaled by levelLimit, which comes from the "search" table row of the
 * selected kind. OnToggleChanged also sets resType and resId for the request, and a successful
 * reply stores the remaining search count and moves to the found point.
 */
using UnityEngine;
using proto.new_message;
using System.Collections.Generic;

public class UIFindResource : UIBase
{
	private float orignY;
	private UISlider slider;
	private UIInput input;
	private UILabel lblLevel;
	private UILabel lblTop;
	private UILabel lblBottom;
	private UILabel lblTip;
	private UILabel lblLimit;

	private UIButton btnAdd;
	private UIButton btnSubstract;
	/// <summary>
	/// resType and resId are set only in OnToggleChanged and are sent as the request's type and
	/// res_id.
	/// </summary>
	private int resType;
	private int resId;
	/// <summary>
	/// Filled from the first seven children of "GameObject" in order, so index i is search kind i +
	/// 1.
	/// </summary>
	private UIToggle[] toggles = new UIToggle[7];
	/// <summary>
	/// Highest selectable level; 6 until the "num" column of the selected kind replaces it.
	/// </summary>
	private int levelLimit = 6;
	/// <summary>
	/// Horizontal padding taken off the background width before the seven toggles share it.
	/// </summary>
	private int side = 30;

	#region BaseUI
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(delegate(List<GameObject> gos)
		{
			onLoadRes(gos);
		}
		, "ui.ab", "Search_monsterUI");
	}


	protected override void fillContent()
	{

		base.fillContent();	

		Transform toggleParent = getChild("GameObject");

		for (int i = 0; i < toggles.Length; i++)
		{
			toggles[i] = toggleParent.GetChild(i).GetComponent<UIToggle>();
			toggles[i].onChange.Add(new EventDelegate(OnToggleChanged));
			// The saved search type is 1-based while the array is 0-based.
			if(i == GameMgr.Instance.m_playerprefsCfg.KindomSearchType-1)
			{
				toggles[i].value = true;
				levelLimit = int.Parse(ConfigMgr.Instance.getValue(i+1,"num","search"));
			}
			else
			{
				toggles[i].value = false;
			}
			
		}
		slider = this.getElement<UISlider>("Bottom_info/Slider");
		input = this.getElement<UIInput>("Bottom_info/Input_Num");
		lblLevel = this.getElement<UILabel>("Bottom_info/Input_Num/Lbl_num");
		lblTop = this.getElement<UILabel>("Lbl_top");
		lblTip = this.getElement<UILabel>("Lbl_num");
		lblTip.gameObject.SetActive(false);
		lblLimit = this.getElement<UILabel>("Bottom_info/Input_Num/Lbl_7");

		UIButton btnSearch = this.getElement<UIButton>("Btn");
		btnSearch.transform.FindChild("Lbl").GetComponent<UILabel>().text = I18N.T("find_info_1");
		lblLevel.text = I18N.T("btn_city_management_res_20");
		UILabel lblSearchLevel = this.getElement<UILabel>("Bottom_info/Input_Num/Lbl_Lv");
		lblSearchLevel.text = I18N.T("search_tips_4");
		UISprite maskBtn = getElement<UISprite>("MASK");

		btnAdd = getElement<UIButton>("Bottom_info/addBtn");
		btnSubstract = getElement<UIButton>("Bottom_info/subnBtn");

		UIEventListener.Get(btnSearch).onClick = ClickBtnSearch;
		UIEventListener.Get(maskBtn).onClick = ClickBg;
		SetButtonClickEvent(btnAdd, AddLevel);
		SetButtonClickEvent(btnSubstract, SubStractLevel);
		input.onChange.Add(new EventDelegate(OnInputChanged));
		slider.onChange.Add(new EventDelegate(OnSliderChanged));
		slider.value = 0;

		// Players with VIP time see search_1; others see search_2 filled with their remaining
		// search count.
		if (DataMgr.Instance.UserData.VipTime > 0)
		{
			lblTip.text = I18N.T("search_1");
		}
		else
		{
			lblTip.text = string.Format(I18N.T("search_2"),DataMgr.Instance.UserData.LeftFind);
		}
		lblLimit.text = "/" + levelLimit;
		// Set last, from the saved level, after the slider was zeroed.
		input.value = GameMgr.Instance.m_playerprefsCfg.KingdomSerchLevel.ToString();

	}

	protected override void afterFillContent()
	{
		base.afterFillContent();
		// Layout must come before the highlight below, because UpdatePosition resets every toggle
		// to scale 1.
		UpdatePosition(getElement<UIWidget>("bg").width);
		int index = GameMgr.Instance.m_playerprefsCfg.KindomSearchType - 1;
		// Same depths and 1.2 scale OnToggleChanged gives a selected toggle, so the saved choice
		// draws above its neighbours.
		toggles[index].GetComponent<UISprite>().depth = 6;
		toggles[index].transform.GetChild(0).GetComponent<UISprite>().depth = 5;
		toggles[index].transform.localScale = Vector3.one * 1.2f;
	}

	private void SubStractLevel()
	{

		int level;
		// Level 1 is the floor for the minus button; an empty or non-numeric input does nothing.
		if (!int.TryParse(input.value, out level) || level == 1)
		{
		   
			return;
		}
		input.value = (level - 1).ToString();

	}

	private void AddLevel()
	{
		int level;
		// Mirror of SubStractLevel: the plus button stops at levelLimit and ignores non-numeric
		// input.
		if (!int.TryParse(input.value, out level) || level >= levelLimit)
		{
			
			return;
		}
		input.value = (level + 1).ToString();

	}

	public override void Dispose()
	{
		base.Dispose();

		// Saves the first selected toggle as a 1-based type; the level is saved only if the input
		// parses.
		for (int i = 0; i < toggles.Length; i++)
		{
			if (toggles[i].value)
			{
				GameMgr.Instance.m_playerprefsCfg.KindomSearchType = i + 1;
				break;
			}
		}

		int level_;
		if (int.TryParse(input.value, out level_))
		{
			GameMgr.Instance.m_playerprefsCfg.KingdomSerchLevel = level_;
		}


	}
	#endregion


	#region Internal Methods

	/// <summary>
	/// Restyles every toggle: unselected ones go back to scale 1 with depths 4 and 3, the selected
	/// one grows to 1.2 with depths 6 and 5 and takes over the limit, labels and request ids.
	/// </summary>
	private void OnToggleChanged()
	{
		for (int i = 0; i < toggles.Length; i++)
		{
			if (!toggles[i].value)
			{
				toggles[i].transform.localScale = Vector3.one;
				toggles[i].GetComponent<UISprite>().depth = 4;
				toggles[i].transform.GetChild(0).GetComponent<UISprite>().depth = 3;
			}
			else
			{
				toggles[i].GetComponent<UISprite>().depth = 6;
				toggles[i].transform.GetChild(0).GetComponent<UISprite>().depth = 5;
				toggles[i].transform.localScale = Vector3.one * 1.2f;
				int ss = int.Parse(ConfigMgr.Instance.getValue(i + 1, "num", "search"));
				if (levelLimit != ss)
				{
					levelLimit = ss;
					// Repositions the slider from the saved level, e.g. saved level 4 with a new
					// limit of 6 gives (4 - 1) / (6 - 1) = 0.6.
					slider.value = (GameMgr.Instance.m_playerprefsCfg.KingdomSerchLevel - 1) * 1f / (levelLimit - 1);
				}		
				// A saved level above the new limit is clamped in the input.
				if (GameMgr.Instance.m_playerprefsCfg.KingdomSerchLevel > levelLimit)
				{
					input.value = levelLimit.ToString();
				}
				
				lblLimit.text = "/" + levelLimit;
				
				string lblTopString = string.Empty;
				string lblBottomString = string.Empty;

				lblBottom = this.getElement<UILabel>(toggles[i].transform,"Icon_guang/Lbl_bottom");
				// Kind 1 sends type 5 and kind 2 type 4, both with res_id 0; kinds 3 to 7 send
				// type 6 with res_id 1 to 5.
				if (i == 0)
				{
					resType = 5;
					lblTopString = I18N.T("search_tips_1");
					lblBottomString = I18N.T("search_type_1");
					
				}
				else if (i == 1)
				{
					resType = 4;
					lblTopString = I18N.T("search_tips_2");
					lblBottomString = I18N.T("search_type_2");
				}
				else
				{
					resType = 6;
				}
				if (i == 2)
				{
					resId = 1;
					lblTopString = I18N.T("search_tips_3");
					lblBottomString = I18N.T("search_type_3");
				}
				else if (i == 3)
				{
					resId = 2;
					lblTopString = I18N.T("search_tips_3");
					lblBottomString = I18N.T("search_type_4");
				}
				else if (i == 4)
				{
					resId = 3;
					lblTopString = I18N.T("search_tips_3");
					lblBottomString = I18N.T("search_type_5");
				}
				else if (i == 5)
				{
					resId = 4;
					lblTopString = I18N.T("search_tips_3");
					lblBottomString = I18N.T("search_type_6");
				}
				else if (i == 6)
				{
					resId = 5;
					lblTopString = I18N.T("search_tips_3");
					lblBottomString = I18N.T("search_type_7");
				}
				else
				{
					resId = 0;
				}
				lblTop.text = lblTopString;
				if (toggles[i].value)
				{
					lblBottom.text = lblBottomString;
				}
				else
				{
					lblBottom.text = string.Empty;
				}
			}
			
		}
	}

	private void OnInputChanged()
	{
		// An empty input resets the slider to 0 without parsing.
		if (input.value == string.Empty)
		{
			slider.value = 0;
			return;
		}
		int level = int.Parse(input.value);
		if (level > levelLimit)
		{
			level = levelLimit;
			input.value = levelLimit.ToString();
		}
		// Maps level 1..levelLimit onto 0..1, e.g. level 3 with limit 6 gives 2 / 5 = 0.4.
		slider.value = (level - 1) * 1f / (levelLimit - 1);
		
		// Zero or negative entries are forced to 0 and the slider to its start.
		if (level <= 0)
		{
			level = 0;
			input.value = 0.ToString();
			slider.value = 0;
		}
	}

	private void OnSliderChanged()
	{
		// Inverse of the input mapping: slider 0.4 with limit 6 gives 0.4 * 5 + 1 = 3.
		input.value = Mathf.RoundToInt((slider.value * (levelLimit - 1) + 1)).ToString();
	}

	// send search request  to sever
	private void ClickBtnSearch()
	{
		// The camera's current grid position is sent as the centre of the search.
		int x = KindomSceneMgr.Instance.m_CameraDrag.lx;
		int y = KindomSceneMgr.Instance.m_CameraDrag.ly;
		int level;
		if (!int.TryParse(input.value, out level))
		{
			return;
		}
		// Stored before sending, so the chosen level is kept even if the request fails.
		GameMgr.Instance.m_playerprefsCfg.KingdomSerchLevel = level;
		SendFindMapObj(x, y, resType, GameMgr.Instance.m_playerprefsCfg.KingdomSerchLevel, GetTargertResponse,resId);


	}



	/// <summary>
	/// Builds the request with castle_id 0, serializes it and sends it; nc is called with the raw
	/// reply bytes.
	/// </summary>
	private void SendFindMapObj(int x, int y, int type, int level, NetCall nc,int rId)
	{

		proto.new_message.c2s_Find_TarPoint_Request message = new proto.new_message.c2s_Find_TarPoint_Request()
			{
				castle_id = 0,
				type = type,
				res_id = rId,
				level = level,
				camera_x = x,
				camera_y = y
			};

		byte[] buffer = Serialize.GetProtocolBuffer(message);
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Find_TarPoint_Request, buffer, nc);
	}

	private void GetTargertResponse(byte[] msg)
	{
		s2c_Find_TarPoint_Response response = Serialize.Gamelogic_Deserialize<s2c_Find_TarPoint_Response>(msg);
		// error_id 0 means success: the remaining search count is stored and the view moves to the
		// returned position in the current kingdom; any other id opens the server error dialog.
		if (response.error_id == 0)
		{
			Log.I("city", "GetTargertResponse,PosX:{0},PosY:{1} left {2}", response.pos_x, response.pos_y,response.leftTime);
			DataMgr.Instance.UserData.LeftFind = response.leftTime;
			UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, new Vctor2(response.pos_x, response.pos_y), false);
		}
		else
		{
			UIMgr.Instance.PopupServerErrorDialog(null, response.error_id);
		}
	}

	private void ClickBg()
	{
		HidePop();
	}

	public void HidePop()
	{
		Close();
	}



	/// <summary>
	/// Splits the width minus side into seven equal integer widths and centres the row, e.g. width
	/// 730 gives itemWidth 100, itemX -365, and centres from -300 to 300; a remainder such as width
	/// 735 is split evenly on both ends.
	/// </summary>
	private void UpdatePosition(int width)
	{
		int itemWidth = (width - side)/7;

		float itemX = -(width * 0.5f) + (width - side - itemWidth * 7)*0.5f;

		float curX = itemX + side * 0.5f + itemWidth * 0.5f;
		for (int i = 0; i < 7; i++)
		{
			var tran = toggles[i].transform;
			tran.localPosition = new Vector3(curX,0,0);
			tran.localScale = Vector3.one;
			tran.GetComponent<UIWidget>().width = itemWidth;
			curX += itemWidth;
		}
	}
	#endregion
}
