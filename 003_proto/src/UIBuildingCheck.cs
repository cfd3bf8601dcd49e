/*
 * Shows the detail panel for the building on the currently selected city grid. On fill it reads
 * the building's name, description and icon from its city_building row, loads the
 * city_building_details row for its type, and parses up to four column cells into one attribute
 * request to the server. The reply comes back as event 239 with the same type and number pairs,
 * now with values. SetInfoPan parses the same cells again, matches each entry to a reply item and
 * adds one info row per non-empty column. The two parsers must stay in step, because reply items
 * are matched by the parsed type and number.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One attribute slot exchanged with the server: type is the entry prefix (build or city), attNum
/// is the number parsed after it, and value is the reply text, which is JSON when a column entry
/// selects a sub-field.
/// </summary>
public class DetailAttrMsg
{
	public string type;
	public int attNum;
	public string value;
}

/// <summary>
/// 建筑检查面板
/// </summary>
public class UIBuildingCheck : UIBase
{
    UIButton            btn_Close;
    UIGrid              InfoGrid;
    Transform           InfoItem;

    UIButton btn_Detail;
    /// <summary>
    /// Row of city_building_details for the building's type. Both parsers read its column_1 to
    /// column_4 cells, and SetInfoPan also reads icon_N and key_name_N. While it is null, both
    /// parsers do nothing.
    /// </summary>
    Dictionary<string, string> DetailLine;

    private readonly string UIAssetName = "BuildingCheckUI";

	public UIBuildingCheck()
	{}
        
	public override void ClickReturnBack()
	{
		if (IsMax())
		{
			BtnEvent_Close();
		}

	}

	public override void Open (UIData uidata , object data = null )
	{
		base.Open(uidata , data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab",UIAssetName);
	}

	protected override void  addEventListener()
	{
		// Event 239 carries the reply to the request sent from SendBuildAttrInfo. The same id and
		// handler are removed in removeEventListener.
		EventMgr.Instance.AddEventListener<List<DetailAttrMsg>>(239, OnSetInfoPan);
	}

	protected override void  fillContent()
    {
        InitFields();

        // Fields are bound first because the header, and later the reply handler, use the bound
        // labels and grid.
        CityBuildInfo bInfo = DataMgr.Instance.CSGridInfo.Build;
        SetTopBuildInfo(bInfo);

        // Details are keyed by building type, while the header is keyed by building id, so every
        // building of one type shares the same column layout.
        DetailLine = ConfigMgr.Instance.getLine((int)bInfo.BuildType, "city_building_details");

        // This only sends the request; the info rows are built later, when event 239 answers.
        SendBuildAttrInfo(bInfo.BuildID);
    }

	protected override void  removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<List<DetailAttrMsg>>(239, OnSetInfoPan);
	}

	public override void Dispose()
	{
	    btn_Close = null;
        InfoGrid = null;
        InfoItem = null;

        btn_Detail = null;

		base.Dispose();
	}

	#region 初始化
    void InitFields()
    {
        btn_Close = this.getElement<UIButton>("Top/Btn_Return");
        InfoGrid    = this.getElement<UIGrid>("InfoPan/Mid/Grid");
        InfoItem    = this.getChild("InfoItem");

        btn_Detail = this.getElement<UIButton>("InfoPan/Mid/btn_Detail");

        SetButtonClickEvent(this.btn_Close , BtnEvent_Close);
        SetButtonClickEvent(this.btn_Detail, UIBtnDetail_onClick);

        // The detail button's caption is a child label found under the button itself.
        UILabel label = this.getElement<UILabel>(btn_Detail.transform, "Label");
        label.text = I18N.T("build_info_13");
    }
    #endregion

    #region 事件
    void BtnEvent_Close()
    {
        Close();
    }

    void UIBtnDetail_onClick()
    {
        // The current grid building is read again at click time. dasType is set before the page
        // opens so the detail list knows what kind of object it receives.
        CityBuildInfo bInfo = DataMgr.Instance.CSGridInfo.Build;
        if (bInfo != null)
        {
            DataMgr.Instance.dasType = Des_Type.BuildType;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_DetailList, bInfo);
        }
    }
    #endregion

    #region 传值
    void SetTopBuildInfo(CityBuildInfo bInfo) 
    {
        // The header comes from the city_building row of this exact building id; a missing key
        // throws KeyNotFoundException.
        Dictionary<string, string> line = ConfigMgr.Instance.getLine(bInfo.BuildID , "city_building");
        UILabel tName = this.getElement<UILabel>("Top/TopBg/Label");
        tName.text = I18N.T(line["key_name"]);

        UILabel value = this.getElement<UILabel>("InfoPan/Top/lbl_Explain");
        value.text = I18N.T(line["key_description"]);

        UISprite pic = this.getElement<UISprite>("InfoPan/Top/buildPic");
        pic.spriteName = line["icon"];
    }

    /// <summary>
    /// Turns every non-empty column cell into request entries. A cell holds entries separated by
    /// '|'. An entry containing build or city gets that type and loses its first six or five
    /// characters (the prefix plus one character). Anything from the first underscore on is then
    /// cut. For example, build?12_3 (where ? is any single character) yields type build and attNum
    /// 12. Entries from all four columns go into one list that is sent in a single request.
    /// </summary>
    void SendBuildAttrInfo(int buildId)
    {
        if (this.DetailLine != null)
        {
            string column = string.Empty;
            string[] playPoint = null;

            List<DetailAttrMsg> attList = new List<DetailAttrMsg>();

            for (int i = 1; i <= 4; i++)
            {
                // Each of column_1 to column_4 must exist in the row or the indexer throws; an
                // empty cell means that column is not used.
                column = this.DetailLine["column_" + i];
                if (column != string.Empty)
                {
                    playPoint = column.Split('|');

                    for (int j = 0; j < playPoint.Length; j++)
                    {
                        DetailAttrMsg msg = new DetailAttrMsg();

                        if (playPoint[j].Contains("build"))
                        {
                            msg.type = "build";
                            playPoint[j] = playPoint[j].Substring(6);
                        }
                        else if (playPoint[j].Contains("city"))
                        {
                            msg.type = "city";
                            playPoint[j] = playPoint[j].Substring(5);
                        }
                            
                        if (playPoint[j].Contains("_"))
                        {
                            playPoint[j] = playPoint[j].Substring(0 , playPoint[j].IndexOf("_"));
                        }
                        // int.Parse throws on any remaining text that is not a plain integer,
                        // which stops the whole request.
                        msg.attNum = int.Parse(playPoint[j]);

                        attList.Add(msg);
                    }
                }
            }

            NetMgr.Instance.UINetCastleMsg.Send_City_Build_Attribute_Resquest(DataMgr.CCastleGuid, buildId, attList);
        }
    }

	/// <summary>
	/// Replies without data are ignored, so no rows are built for them.
	/// </summary>
	void OnSetInfoPan(CoreEvent<List<DetailAttrMsg>> e)
	{
		if (e.Data != null)
		{
			SetInfoPan(e.Data);
		}

	}

	/// <summary>
	/// Parses the same cells as SendBuildAttrInfo, but also keeps the part after the underscore as
	/// a selector. For each entry it takes the value of the first reply item with the same type and
	/// number, picks a JSON field when a selector is present, and appends the result to the
	/// column's text with '/' between entries. Each non-empty column then becomes one cloned
	/// InfoItem row, and the grid is repositioned once after all columns.
	/// </summary>
	void SetInfoPan(List<DetailAttrMsg> attList)
    {
        if (this.DetailLine != null)
        {
            string column = string.Empty;
            string[] playPoint = null;
            JsonData jd = null;

            string param = string.Empty;
            string param2 = string.Empty;
            string value = string.Empty;

            string an_value = string.Empty;

            for (int i = 1; i <= 4; i++)
            {
                column = this.DetailLine["column_" + i];
                if (column != string.Empty)
                {
                    // The joined text is reset for each column, so each row shows only its own
                    // entries.
                    an_value = string.Empty;
                    playPoint = column.Split('|');
                    for (int j = 0; j < playPoint.Length; j++)
                    {
                        // Cleared for each entry: an entry with no matching reply item contributes
                        // empty text, and an entry without an underscore gets no selector.
                        value = string.Empty;
                        param2 = string.Empty;

                        if (playPoint[j].Contains("build"))
                        {
                            param = "build";
                            playPoint[j] = playPoint[j].Substring(6);
                        }
                        else if (playPoint[j].Contains("city"))
                        {
                            param = "city";
                            playPoint[j] = playPoint[j].Substring(5);
                        }

                        if (playPoint[j].Contains("_"))
                        {
                            // For build?12_3 the selector is 3 and the number is 12; only the
                            // first underscore splits the entry.
                            param2 = playPoint[j].Substring(playPoint[j].IndexOf("_") + 1);
                            playPoint[j] = playPoint[j].Substring(0 , playPoint[j].IndexOf("_"));
                        }

                        // Linear search; the break below stops at the first item whose type and
                        // number both match.
                        for (int attCount = 0; attCount < attList.Count; attCount++)
                        {
                            if (attList[attCount].type == param && 
                                int.Parse(playPoint[j]) == attList[attCount].attNum)
                            {
                                value = attList[attCount].value;

                                // A selector is applied only to a non-empty value, which is parsed
                                // as JSON. A selector outside 1 to 5 leaves the raw JSON text as
                                // the value.
                                if (param2 != string.Empty && value != string.Empty)
                                {
                                    jd = JsonMapper.ToObject(value);

                                    switch (int.Parse(param2))
                                    {
                                        case 1:// 当前值
                                            value = jd["res_current_value"].ToString();
                                            break;
                                        case 2://每小时
                                            value = jd["res_hour_output"].ToString();
                                            break;
                                        case 3: // 上限
                                            value = jd["res_store_max"].ToString();
                                            break;
                                        case 4: //保护
                                            value = jd["res_store_protect"].ToString();
                                            break;
                                        case 5: //维护费
                                            value = jd["res_keep_cost"].ToString();
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            }
                        }

                        int vt;
                        if (int.TryParse(an_value, out vt))
                        {
                            an_value = string.Format("{0:N0}", vt);
                        }

                        // Numeric values get group separators from the N0 format; for example,
                        // 12345 becomes 12,345 in the current culture.
                        if (int.TryParse(value, out vt))
                        {
                            value = string.Format("{0:N0}", vt);
                        }

                        // Entries are joined with '/', with none after the last. For entries 5, 20
                        // and 100 the text grows from 5/ to 5/20/ to 5/20/100.
                        if (j < playPoint.Length - 1)
                        {
                            an_value = string.Format("{0}{1}{2}" , an_value , value , "/");
                        }
                        else
                        {
                            an_value = string.Format("{0}{1}" , an_value , value);
                        }

                        // When a '/' is present and the first part parses as zero or less, that
                        // part is wrapped in red; for example, 0/5,000 shows the 0 in red. Once
                        // wrapped, the first part is markup and no longer parses, so later entries
                        // do not wrap it again. A single value without '/' is made red when it
                        // starts with '-'.
                        if (an_value.Contains("/"))
                        {
                            string value1 = an_value.Substring(0 , an_value.IndexOf('/'));
                            int v_number;
                            if (int.TryParse(value1, out v_number) && v_number <= 0)
                            {
                                UiLabelText lableText = new UiLabelText();
                                lableText.AddSegment(value1, Color.red);
                                // UiLabelText is assigned to a string here, so it goes through its
                                // implicit conversion to string.
                                value1 = lableText;
                                an_value = an_value.Substring(an_value.IndexOf('/'));
                                an_value = string.Format("{0}{1}" ,value1,an_value);
                            }
                        }
                        else if (an_value.StartsWith("-"))
                        {
                            UiLabelText lableText = new UiLabelText();
                            lableText.AddSegment(an_value, Color.red);
                            an_value = lableText;
                        }


                    }

                    // One row is added per non-empty column. Its icon and title come from icon_N
                    // and key_name_N of the same details row.
                    Transform child = InfoItem.InstantiateObj();

                    this.getElement<UISprite>(child, "infoPic").spriteName = DetailLine["icon_"+ i];
                    this.getElement<UILabel>(child, "lbl_Top").text =  I18N.T(DetailLine["key_name_" + i]);

                    UIButton btn_q = this.getElement<UIButton>(child, "Btn_Question");
                    // The question button is hidden by default. It is shown only on the second
                    // column of a food building, where the press state is passed on to show or
                    // hide a tooltip.
                    btn_q.gameObject.SetActive(false);

                    if (i == 2 && DataMgr.Instance.CSGridInfo.Build.BuildType == BuildingType.btype_food)
                    {
                        btn_q.gameObject.SetActive(true);
						UIEventListener.Get(btn_q.gameObject).onPress = delegate(GameObject go, bool state)
                        {
                            UIMgr.Instance.ExplainTips(I18N.T("help_btn_tips_001"), state, new Vector2(170,45),false);
                        };

                    }

                    this.getElement<UILabel>(child, "lbl_Info").text = an_value;


                    // The bottom label is hidden on every row this panel builds.
                    this.getChild(child , "lbl_Bottom").gameObject.SetActive(false);

                    child.SetGridChild(InfoGrid.transform);
                }

            }
            // Repositioning once, after all rows are parented, lays them out in one pass.
            InfoGrid.Reposition();
        }
	}
    #endregion

}
