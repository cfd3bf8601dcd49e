/*
 * Builds a detail screen of level-by-level tables for one of four subject kinds: city building,
 * research, policy or union building. fillContent reads the opening argument and derives a
 * Des_Type, item type, id and current level. It then loads layout rows from city_building_info
 * (GetAllTable) and per-level data rows (GetInfoLines). InstantiateDataTables clones one container
 * per layout row, stacked down the scroll view, and SetContentInfo fills each container with a
 * header row and data rows built from the row and cell templates. The scroll view stays
 * transparent until a ResetGridChild coroutine finishes adjusting multiline cells at the end of
 * the frame.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDetialList : UIBase
{
    /// <summary>
    /// Local Y of the first table container; each later container sits lower by the height of the
    /// widget placed before it.
    /// </summary>
    private const int FirstPosY = 458;
    /// <summary>
    /// Base row height in pixels, used to size special tables (rows × 44 + 15) and to scale grid
    /// cells when a text cell spans more than three lines.
    /// </summary>
    private const int InfoItemHeight = 44;

    private UILabel _titleInfo;
    private UIButton _btnClose;
    /// <summary>
    /// Container template cloned for layout rows whose "column" value is not "0".
    /// </summary>
    private Transform _contItemNor;
    /// <summary>
    /// Container template cloned for layout rows whose "column" value is "0"; these tables use the
    /// troop or plain-text rules instead of columns.
    /// </summary>
    private Transform _contItemSpe;
    /// <summary>
    /// Row template; each clone is wrapped in DetailLineData to reach its slider, Grid and checked
    /// children.
    /// </summary>
    private Transform _infoItem;
    private Transform _cellItem;
    private UIPanel _scrollView;
    /// <summary>
    /// Bottom description label; its parent is shown or hidden per table, and the scroll view's
    /// bottom anchor moves with it.
    /// </summary>
    private UILabel _bindDes;

    public UIDetialList()
    {

    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the screen's asset from the "ui.ab" bundle, passing onLoadRes as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "DetailListUI");
    }

    protected override void fillContent()
    {
        _titleInfo = getElement<UILabel>("Title/lbl_Title");
        _btnClose = getElement<UIButton>("Title/btn_Close");
        _contItemNor = getChild("Info/ContItemNor");
        _contItemSpe = getChild("Info/ContItemSpe");
        _infoItem = getChild("Info/InfoItem");
        _cellItem = getChild("Info/TextItem");
        _scrollView = getElement<UIPanel>("Info/ScrollView");
        _bindDes = getElement<UILabel>("Info/bindDes/bottom_info");
        SetButtonClickEvent(_btnClose,BtnEventClose);
        // Keeps the tables invisible while they are built; ResetGridChild sets alpha back to 1 one
        // frame later.
        _scrollView.alpha = 0.0f;


        // ok is set only after a branch has extracted an id, type and level. The early returns
        // below leave the title label unchanged.
        bool ok = false;
        Des_Type ityp = Des_Type.BuildType;
        int itemId = 0 ;
        int itemType = 0;
        int itemLv = 0;
        string title = string.Empty;
        // Each branch maps one argument class to a Des_Type and reads the title from the name
        // column of that kind's own table.
        if (IsArgType(typeof(CityBuildInfo)))
        {
            CityBuildInfo cityInfo = GetArgData<CityBuildInfo>();
            if (cityInfo != null)
            {
                itemId = cityInfo.BuildID;
                itemType = (int)cityInfo.BuildType;
                itemLv = cityInfo.BuildLv;

                ityp = Des_Type.BuildType;
                ok = true;
                title = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "city_building"));
            }
        }
        else if (IsArgType(typeof(tItemInfo)))
        {
            tItemInfo tInfo = GetArgData<tItemInfo>();
            if (tInfo != null)
            {
                // For research, the item type is the integer parsed from the attached GameObject's
                // name, so that name must be numeric.
                if (tInfo.tObj == null)
                {
                    Log.ETag("build", "tInfo.tObj is null id {0}", tInfo.tID);
                    return;
                }
                else if (string.IsNullOrEmpty(tInfo.tObj.name))
                {
                    Log.ETag("build", "tInfo.tObj.name is empty id {0}", tInfo.tID);
                    return;
                }
                else
                {
                    itemId = tInfo.tID;
                    itemType = int.Parse(tInfo.tObj.name);
                    itemLv = tInfo.curLv;

                    ityp = Des_Type.Technology;
                    ok = true;
                    title = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_1", "Research"));
                }
            }
        }
        else if (IsArgType(typeof(League_Build_Info)))
        {
            League_Build_Info unionInfo = GetArgData<League_Build_Info>();
            if (unionInfo != null)
            {
                itemId = unionInfo.id;
                itemType = unionInfo._Type;
                itemLv = unionInfo._Level;

                ityp = Des_Type.UnionBind;
                ok = true;
                title = I18N.T(ConfigMgr.Instance.getValue(itemId, "name", "union_building_list"));
            }
        }
        else if (IsArgType(typeof(TargetSystemData)))
        {
            TargetSystemData policyInfo = GetArgData<TargetSystemData>();
            // The policy's item type is not carried by the argument; it is read from the "type2"
            // column of the selected row in "policies", and an empty value ends setup.
            string itemtype = ConfigMgr.Instance.getValue(policyInfo.selectSystem, "type2", "policies");
            if (string.IsNullOrEmpty(itemtype))
                return;
            itemId = policyInfo.selectSystem;
            itemType = int.Parse(itemtype);
            itemLv = policyInfo.systemLv;

            ityp = Des_Type.System;
            ok = true;
            title = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_1", "policies"));
        }
        else
        {
            Log.ETag("ui", "未知参数类型");
        }
        _titleInfo.text = title;
        if (ok)
        {
            // Layout rows come back keyed 1..n in discovery order; an empty result means no tables
            // are configured for this item type.
            Dictionary<int, Dictionary<string, string>> cityBuildLines = GetAllTable(ityp, itemType);
            if (cityBuildLines.Count == 0)
            {
                Log.ETag("cfg", "No Data type {0} itemType {1}", ityp, itemType);
            }
            else
            {
                // Data rows are keyed by level, or by row key for union buildings; SetContentInfo
                // reads them as infoLines[1..Count].
                Dictionary<int, Dictionary<string, string>> pDic = GetInfoLines(ityp, itemType, itemId);
                if (pDic.Count == 0)
                {
                    Log.ETag("cfg", "No Data type {0} itemType {1} itemId {2}", ityp, itemType, itemId);
                }
                else
                {
                    // The keys are the 1-based positions assigned by GetAllTable, so the
                    // containers are stacked in that order.
                    List<int> keys = cityBuildLines.Keys.ToList<int>();
                    List<DetailTableData> tableDatas = InstantiateDataTables(cityBuildLines, keys);
                    SetContentInfo(tableDatas, pDic, itemType, itemLv);
                }
            }
        }
        else
        {
            Log.ETag("build", "unkwown data type ");
        }
    }

    public override void ClickReturnBack()
    {
        BtnEventClose();
    }

    private void BtnEventClose()
    {
        Close();
    }
   
    /// <summary>
    /// 获取对应类型的表格配置
    /// </summary>
    private Dictionary<int, Dictionary<string, string>> GetAllTable(Des_Type type, int itemType)
    {
        // Walks every key of city_building_info and keeps rows whose key is the kind's prefix
        // followed by the item type. Example: BuildType with itemType 3 turns "build_3_2" into
        // "3_2", then "3", which matches; "build_31_1" yields "31" and is skipped. Matches are
        // numbered from 1 in the order the table's Keys enumerate.
        Dictionary<int, Dictionary<string, string>> infoDic = new Dictionary<int, Dictionary<string, string>>();
        var cityBuildLines = ConfigMgr.Instance.getTable("city_building_info");
        if (cityBuildLines == null)
            return infoDic;
        //筛选出对应建筑的配置
        string typeName = string.Empty;

        switch (type)
        {
            case Des_Type.BuildType:
                typeName = "build_";
                break;
            case Des_Type.Technology:
                typeName = "research_";
                break;
            case Des_Type.System:
                typeName = "policies_";
                break;
            case Des_Type.UnionBind:
                typeName = "union_building_";
                break;
            default:
                break;
        }


        int pos = 1;
        var keys = cityBuildLines.Keys.ToList();
        for (int i = 0; i < keys.Count; i++)
        {
            string key = keys[i];
            if (key.Contains(typeName))
            {
                string itemTypeStr = key.Replace(typeName, string.Empty);
                string[] splits = itemTypeStr.Split('_');
                string hasType = splits[0];
                // Concatenating with an empty string turns the int into its decimal text, so the
                // comparison with the first key segment is an exact string match.
                if (string.Concat(itemType,string.Empty) == hasType)
                {
                    infoDic.Add(pos, cityBuildLines[key]);
                    ++pos;
                }
            }
        }
        return infoDic;
    }
    /// <summary>
    /// 获取单条配置信息
    /// </summary>
    private Dictionary<int, Dictionary<string, string>> GetInfoLines(Des_Type type, int itemType, int itemId)
    {
        // Returns per-level data rows for one item. Every kind except union buildings filters its
        // own table by a type column and keys each row by its "level" value. Union buildings take
        // every row of the table named in building_list, keyed by the row key. A repeated level or
        // key makes Dictionary.Add throw.
        Dictionary<int, Dictionary<string, string>> infoDic = new Dictionary<int, Dictionary<string, string>>();
        string itemKey = string.Empty;
        string tbn = string.Empty;
        switch (type)
        {
            case Des_Type.BuildType:
                tbn = "city_building";
                itemKey = "buildingtype";
                break;
            case Des_Type.Technology:
                tbn = "Research";
                itemKey = "position";
                break;
            case Des_Type.System:
                tbn = "policies";
                itemKey = "type2";
                break;
            case Des_Type.UnionBind:
                // The union table name comes from the building_list column of row
                // "union_building_{itemId}_1" in city_building_info.
                tbn = ConfigMgr.Instance.getValue("union_building_" + itemId + "_1", "building_list", "city_building_info",true);
                break;
            default:
                break;
        }
        var cityBuildLines = ConfigMgr.Instance.getTable(tbn);
        if (cityBuildLines == null)
            return infoDic;
        var keys = cityBuildLines.Keys.ToList();
           
        for (int i = 0; i < keys.Count; i++)
        {
            var key = keys[i];
            var line = cityBuildLines[key];
            // The filter follows DataMgr.Instance.dasType, not the type argument, so itemKey is
            // filled only when the two agree.
            if (DataMgr.Instance.dasType != Des_Type.UnionBind)
            {
                if (int.Parse(line[itemKey]) == itemType)
                {
                    infoDic.Add(int.Parse(line["level"]), line);
                }
            }
            else
            {
                infoDic.Add(int.Parse(key), line);
            }
        }
        return infoDic;
    }
    /// <summary>
    /// 设置缺省信息
    /// </summary>
    private void SetContentInfo(List<DetailTableData> dataTables, Dictionary<int, Dictionary<string, string>> infoLines, int itemType, int itemLv)
    {
        Log.I("build", "begin SetContentInfo itemType {0} itemLv {1}", itemType, itemLv);
        // Holds the line count of the most recently measured text cell. It is declared outside the
        // table loop, so its value carries from one table to the next and sets the grid cell
        // height after each row loop.
        int lines = 1;
        for (int i = 0, c = dataTables.Count; i < c; ++i) //每种类型会有一种列表，UI每个列表实例化出来再往里面填充的类是DetailTableData
        {
            DetailTableData dataTable = dataTables[i];
            Dictionary<string, string> line = dataTable.Line;
            dataTable.Title.text = I18N.T(line["title"]);

            // A positive column count builds a header plus one row per level; zero or less falls
            // through to the fixed six-row special layout.
            int col = int.Parse(line["column"]);
            if (col > 0)
            {
                // Fails only when the header row cannot be cloned; the table then keeps just its
                // title.
                if(!InstantiateColumn(col, line, dataTable))
                {
                    continue;
                }


                int start = 0;
                // Tables titled with "maxreward" show only the last level: with 10 levels, start
                // is 9 and only infoLines[10] is drawn.
                if (line["title"].Contains("maxreward"))
                {
                    start = infoLines.Count - 1;
                }
                // The bottom description and the scroll view's bottom anchor (11 hidden, 94 shown)
                // are set again for each table, so the last column-based table decides their final
                // state.
                string bindDes = line["building_info"];
                if (string.IsNullOrEmpty(bindDes))
                {
                    _bindDes.transform.parent.SetActive(false);
                    _scrollView.bottomAnchor.absolute = 11;
                }
                else
                {
                    _bindDes.transform.parent.SetActive(true);
                    _bindDes.text = I18N.T(bindDes);
                    _scrollView.bottomAnchor.absolute = 94;
                }
                _scrollView.ResetAndUpdateAnchors();

                for (int j = start, l = infoLines.Count; j < l; ++j) //每种类型的信息，通过UI的信息列表的格子实例化，View类型为DetailLineData
                {
                    DetailLineData line1 = InstantiateLine(_infoItem, dataTable.Grid);
                    if (line1 == null)
                    {
                        continue;
                    }
                    // Reads infoLines by j + 1, so the keys must run contiguously from 1 to Count.
                    Dictionary<string, string> infoLine = infoLines[j + 1];
                    // Each cell gets an equal share of the slider width, e.g. 600 / 4 columns =
                    // 150.
                    int w = line1.Slider.GetComponent<UIWidget>().width / col; //等分细胞数
                    line1.Grid.GetComponent<UIGrid>().cellWidth = w;

                    for (int k = 1; k <= col; k++) //每种类型每行的信息
                    {
                        string keyName = string.Format("col_per{0}", k);
                        if (string.IsNullOrEmpty(line[keyName]))
                        {
                            Log.ETag("cfg", "keyName is empty field {0} id {1} col {2} table city_building_info", keyName, string.Empty, k);
                            continue;
                        }
                        // col_per{k} is a 0–100 position; below it becomes X = -300 + pos × 6, so
                        // 0 → -300, 50 → 0 and 100 → 300.
                        float pos = float.Parse(line[keyName]); //格子宽度百分比
                        string valStr = string.Empty;
                        string posUnit = string.Empty;
                        bool multiline = false;

                        string txtCell = line[string.Format("col_info_{0}", k)];
                        // A cell spec is "source" or "source#unit"; specs with more than one '#'
                        // are logged and skipped.
                        string[] arrTxtCell = txtCell.Split('#'); //多段参数，支持最多两段
                        if (arrTxtCell.Length > 2)
                        {
                            Log.ETag("cfg", "cell error field {0} id {1} col {2} table city_building_info", keyName, txtCell, k);
                            continue;
                        }
                        txtCell = arrTxtCell[0];
                        if (arrTxtCell.Length > 1)
                        {
                            posUnit = arrTxtCell[1];
                        }

                        // Cell sources, checked in order: a "func_" column of the
                        // city_building_func_c row named by the level's function_id; a column of
                        // the level row itself; otherwise localized text with per-kind
                        // substitutions.
                        if (txtCell.Contains("func_"))
                        {
                            string cellFun = txtCell;
                            if (!infoLine.ContainsKey("function_id"))
                            {
                                Log.ETag("cfg", "error config cellinfo {0} field {1}", cellFun, string.Format("col_info_{0}", k));
                                continue;
                            }
                            string fid = infoLine["function_id"];
                            Dictionary<string, string> funline = ConfigMgr.Instance.getLine(fid, "city_building_func_c", true);
                            if (funline == null)
                            {
                                continue;
                            }
                            string funVal = funline[cellFun];

                            if (string.IsNullOrEmpty(funVal))
                            {
                                Log.ETag("cfg", "error config cellValue {0} field {1}", cellFun, string.Format("col_info_{0}", k));
                                continue;
                            }
                            // A unit starting with "@" divides by 100 to two decimals and appends
                            // the rest of the unit: "1250" with "@%" gives "12.50%". A value that
                            // does not parse becomes "0.00".
                            if (posUnit.StartsWith("@"))
                            {
                                float proval;
                                float.TryParse(funVal, out proval);
                                proval /= 100;
                                valStr = proval.ToString("0.00");
                                if (posUnit.Length > 1)
                                {
                                    valStr += posUnit.Substring(1);
                                }
                            }
                            else if (posUnit == "%")
                            {
                                // Plain "%" keeps the value undivided with one decimal: "12.5"
                                // gives "12.5%".
                                valStr = string.Format("{0}{1}", double.Parse(funVal).ToString("0.0"), posUnit);
                            }
                            else
                            {
                                valStr = string.Format("{0}{1}", funVal.ToPermil(), posUnit);
                            }
                        }
                        else if (infoLine.ContainsKey(txtCell))
                        {
                            string valueStr = infoLine[txtCell];

                            double value;
                            // Numeric values with "%" are divided by 100 (1250 → "12.5%"); others
                            // get group separators (12345 → "12,345" under an English culture).
                            // Non-numeric values leave the cell empty.
                            if (double.TryParse(valueStr,out value))
                            {
                                if (posUnit == "%")
                                {
                                    value = value / 100;
                                    valueStr = value.ToString("0.0");
                                }
                                else
                                {
                                    valueStr = string.Format("{0:N0}", value);
                                }
                                valStr = string.Format("{0}{1}", valueStr, posUnit);
                            }
                        }
                        else
                        {
                            var cellName = txtCell;
                            switch (DataMgr.Instance.dasType)
                            {
                                case Des_Type.BuildType:
                                    {
                                        string filedName = I18N.T(cellName);
                                        // Replaces each "[func_N]" in the localized text with that
                                        // column of the level's func row. Values containing
                                        // "keywords_" are localized; others are passed through
                                        // ToPermil.
                                        Regex re = new Regex(@"\[(func_\d+)\]");
                                        filedName = re.Replace(filedName, (mc) =>
                                        {
                                            string key = mc.Groups[1].Value;
                                            string fid = infoLine["function_id"];
                                            string val = ConfigMgr.Instance.getValue(fid, key, "city_building_func_c", true);
                                            if (val.Contains("keywords_"))
                                            {
                                                val = I18N.T(val);
                                            }
                                            else
                                            {
                                                val = val.ToPermil();
                                            }

                                            return val;
                                        });
                                        valStr = filedName;
                                        break;
                                    }
                                case Des_Type.Technology:
                                    {
                                        string fid = infoLine["function_id"];
                                        string val1 = ConfigMgr.Instance.getValue(fid, "value", "attribute_id", true);
                                        valStr = string.Format("{0} {1}{2}", I18N.T(cellName), val1, posUnit);
                                        break;
                                    }
                                case Des_Type.System:
                                    {
                                        string fid = infoLine["function_id"];
                                        string val1 = ConfigMgr.Instance.getValue(fid, "value", "attribute_id", true);
                                        // A '|'-separated value feeds its parts as {0}, {1}… into
                                        // the localized text; a single value is appended after the
                                        // name with the unit.
                                        string[] arrVals = val1.Split('|');
                                        if (arrVals.Length > 1)
                                        {
                                            valStr = string.Format(I18N.T(cellName), arrVals.ToArray<object>());
                                        }
                                        else
                                        {
                                            valStr = string.Format("{0} {1}{2}", I18N.T(cellName), val1, posUnit);
                                        }
                                        break;
                                    }
                                case Des_Type.UnionBind:
                                    {
                                        // For union buildings only the "level" cell is filled,
                                        // with the 1-based row position; other cell names stay
                                        // empty.
                                        if (cellName == "level")
                                        {
                                            valStr = (j + 1).ToString();
                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }
                            lines = 1;
                            // Only text from this localized branch is measured: each "\r" adds a
                            // line, and more than one line renames the cell "multiline" for
                            // ResetGridChild.
                            int lineCount = Regex.Matches(valStr, "\r").Count + 1;
                            if (lineCount > lines)
                                lines = lineCount;
                            if (lines > 1)
                            {
                                multiline = true;
                            }
                        }
                        float mwPosX = -300f + pos * 6f;
                        var newTxtCell = InstantiateCell(_cellItem, line1.Grid, valStr, new Vector3(mwPosX, -18, 0),w);
                        if (multiline)
                        {
                            newTxtCell.name = "multiline";
                        }
                    }
                    // Runs after this frame's layout, so multiline labels have their final height
                    // before the slider is resized to match.
                    StartCoroutine(ResetGridChild(line1.Grid, line1.Slider));

                    if (DataMgr.Instance.dasType != Des_Type.UnionBind)
                    {
                        // The checked marker appears only when the layout row's check is "1" and
                        // the level matches itemLv; union buildings compare the 1-based position
                        // instead of a level column.
                        if (line["check"] == "1" && int.Parse(infoLine["level"]) == itemLv)
                        {
                            line1.Checked.SetActive(true);
                        }
                    }
                    else
                    {
                        if (line["check"] == "1" && (j + 1) == itemLv)
                        {
                            line1.Checked.SetActive(true);
                        }
                    }
                }

                UIGrid infoGrid = dataTable.Grid.GetComponent<UIGrid>();
                // More than three lines scales the row to 44 × lines; three and two lines use
                // fixed heights of 70 and 60 and move the grid down to -25 and -10; one line keeps
                // the prefab height.
                if (lines > 3)
                {
                    infoGrid.cellHeight = InfoItemHeight  * lines;
                }
                else if (lines == 3)
                {
                    var pos = infoGrid.transform.localPosition;
                    infoGrid.transform.localPosition = new Vector3(pos.x,-25f,pos.z);
                    infoGrid.cellHeight = 70;
                }
                else if (lines == 2)
                {
                    var pos = infoGrid.transform.localPosition;
                    infoGrid.transform.localPosition = new Vector3(pos.x, -10, pos.z);
                    infoGrid.cellHeight = 60;
                }
                // Info height covers only the rows drawn: 5 rows at height 60 give 60 × 5 + 15 =
                // 315.
                dataTable.Info.height = Mathf.RoundToInt(infoGrid.cellHeight * (infoLines.Count - start) + 15);
            }
            else //出售行的规则完全不同
            {
                UserCastleInfo castleAttr = DataMgr.CurCastleInfo;
                // Index 0 is troop size and index 1 is troop speed, as read from
                // DataMgr.CurCastleInfo for the troop rows below.
                long[] infoItems = new long[] { castleAttr.TroopSize, castleAttr.TroopSpeed };

                // Builds at most six rows, one for each non-empty col_info_1..col_info_6.
                for (int j = 0; j < 6; j++)
                {
                    if (line.ContainsKey(string.Format("col_info_{0}", j + 1))
                        && line[string.Format("col_info_{0}", j + 1)] != string.Empty)
                    {
                        DetailLineData line1 = InstantiateLine(_infoItem, dataTable.Grid);
                        if (line1 == null)
                        {
                            break;
                        }
                        string lineColStr = line[string.Format("col_info_{0}", j + 1)];
                        string valueColStr = I18N.T(lineColStr);

                        string inStr = string.Empty;
                        // Only itemType 5 fills in the castle's troop figures. Other types draw
                        // the localized text top-left aligned.
                        if (itemType == 5)
                        {
                            int colValue;
                            // A localized value that is a plain integer is reformatted with
                            // separators; either way the text then serves as a format string for
                            // the troop figure.
                            if (int.TryParse(valueColStr, out colValue))
                            {
                                valueColStr = string.Format("{0:N0}", colValue);
                            }
                            if (j == 0)
                            {
                                inStr = string.Format(valueColStr, infoItems[j].ToPermil());
                            }
                            else if (j == 2)
                            {
                                // Converts speed into a reduction percentage: speed 2500 gives 1 -
                                // 1 / 1.25 = 0.2, shown as "20%". Rows after the third get an
                                // empty string.
                                inStr = string.Format(valueColStr, Math.Round((1 - 1 / (1 + infoItems[1] / 10000f)) * 100, 2) + "%");
                            }
                            else if (j == 1)
                            {
                                // Speed shown as a raw ratio: 2500 / 10000 rounds to 0.25 and is
                                // shown as "0.25%".
                                inStr = string.Format(valueColStr, Math.Round(infoItems[j] / 10000f, 2) + "%");
                            }
                            var newTxtCell = InstantiateCell(_cellItem, line1.Grid, inStr, new Vector3(-250, 0, 0));
                            newTxtCell.GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;
                            newTxtCell.GetComponent<UIWidget>().width = 500;
                            line1.Grid.localPosition = Vector3.zero;
                        }
                        else
                        {
                            var newTxtCell = InstantiateCell(_cellItem, line1.Grid, valueColStr, new Vector3(-250, -18, 0));
                            newTxtCell.GetComponent<UILabel>().pivot = UIWidget.Pivot.TopLeft;
                            line1.Grid.localPosition = Vector3.zero;
                        }
                        StartCoroutine(ResetGridChild(line1.Grid, line1.Slider));
                    }
                }

                Transform uigrid = dataTable.Grid;
                // Height follows the rows actually created: 3 rows give 44 × 3 + 15 = 147.
                dataTable.Info.height = InfoItemHeight * uigrid.transform.childCount + 15;
            }
        }
        Log.I("build", "end SetContentInfo itemType {0} itemLv {1}", itemType, itemLv);
    }
    /// <summary>
    /// 实例化表格列
    /// </summary>
    private bool InstantiateColumn(int colNum, Dictionary<string, string> lineInfo, DetailTableData dataLine)
    {
        // Builds the header row under ColumnRoot from the col_name_i and col_per{i} columns,
        // placing names with the same X rule as data cells at Y -10. Returns false only when the
        // row cannot be cloned.
        bool ok = false;
        DetailLineData line = InstantiateLine(_infoItem, dataLine.ColumnRoot);
        if (line == null)
        {
            return ok;
        }
        int cw = line.Slider.GetComponent<UIWidget>().width / colNum;
        line.Grid.GetComponent<UIGrid>().cellWidth = cw;
        // The header has no slider background.
        line.Slider.SetActive(false);
        bool multiline = false;
        for (int i = 1; i <= colNum; i++)
        {
            string keyName = string.Format("col_name_{0}", i);
            string nameStr = lineInfo[keyName];
            if (string.IsNullOrEmpty(nameStr))
            {
                Log.ETag("cfg", "keyName is empty field {0} id {1} col {2} table city_building_info", keyName, string.Empty, i);
                continue;
            }
            keyName = string.Format("col_per{0}", i);
            if (string.IsNullOrEmpty(lineInfo[keyName]))
            {
                Log.ETag("cfg", "keyName is empty field {0} id {1} col {2} table city_building_info", keyName, string.Empty, i);
                continue;
            }
            float mwPosX = -300f + float.Parse(lineInfo[keyName]) * 6f;
            string str = I18N.T(nameStr);
            if (!multiline)
            {
                // Header text is checked for '\n', while data cells count '\r'; any multiline
                // header switches the table to the taller header layout.
                multiline = str.Contains('\n');
            }
            InstantiateCell(_cellItem, line.Grid, str, new Vector3(mwPosX, -10, 0), cw);
        }
        if (multiline)
        {
            dataLine.SetMultiLineCol();
        }
        ok = true;
        return ok;
    }
    /// <summary>
    /// 实例化表格中的一行
    /// </summary>
    private DetailLineData InstantiateLine(Transform prefab, Transform parent)
    {
        DetailLineData lineView = null;
        // Clones the row template and attaches it to the given parent through SetGridChild before
        // wrapping it.
        var line = _infoItem.InstantiateObj();
        if (line == null)
        {
            Log.ETag("build", "_infoItem ins fail");
            return null;
        }
        line.SetGridChild(parent);
        Transform uiGrid = getChild(line, "Grid");
        lineView = new DetailLineData(line);
        return lineView;
    }
    /// <summary>
    /// 实例化表格的格子，并设置格子文本及坐标
    /// </summary>
    private Transform InstantiateCell(Transform prefab, Transform parent, string txt, Vector3 pos, int width = 0)
    {
        // Returns null when cloning fails; a width of 0 keeps the template's own width.
        var newTxtCell = prefab.InstantiateObj();
        if (newTxtCell == null)
        {
            Log.ETag("build", "textItem ins fail txt {0}", txt);
            return null;
        }
        if (width != 0)
        {
            newTxtCell.GetComponent<UIWidget>().width = width;
        }
        newTxtCell.GetComponent<UILabel>().text = txt;
        newTxtCell.SetGridChild(parent);
        newTxtCell.localPosition = pos;
        return newTxtCell;
    }
    /// <summary>
    /// 实例化数据表格
    /// </summary>
    private List<DetailTableData> InstantiateDataTables(Dictionary<int, Dictionary<string, string>> lines, List<int> keys)
    {
        // Clones one container per layout row in key order and stacks them downward from
        // FirstPosY. Heights 200 and 150 place three containers at 458, 258 and 108. Each
        // container with a widget takes the previous container's bottom anchor as its top anchor.
        // Failed clones are logged and skipped, so the list can be shorter than keys.
        List<DetailTableData> list = new List<DetailTableData>();
        int pY = FirstPosY;
        Transform top1 = null;
        for (int i = 0, c = keys.Count; i < c; ++i)
        {
            int key = keys[i];
            Dictionary<string, string> line = lines[key];
            Transform t;
            // Only the exact text "0" selects the special template; any other value selects the
            // normal one.
            if (line["column"] != "0")
            {
                t = _contItemNor.InstantiateObj();
                if (t == null)
                {
                    Log.ETag("build", "_contItemNor ins fail");
                    continue;
                }
                t.name = string.Format("NorItem_{0}", key);
            }
            else
            {
                t = _contItemSpe.InstantiateObj();
                if (t == null)
                {
                    Log.ETag("build", "_contItemSpe ins fail");
                    continue;
                }
                t.name = string.Format("SpeItem_{0}", key);
            }
            t.SetGridChild(_scrollView.transform);
            t.localPosition = new Vector3(0, pY, 0);
            UIWidget top = t.GetComponent<UIWidget>();
            if (top != null)
            {
                pY -= top.height;
                if (top1 != null)
                {
                    top.topAnchor = top1.GetComponent<UIWidget>().bottomAnchor;
                }
                top1 = t;
            }
            list.Add(new DetailTableData(t, line));
        }
        return list;
    }
    /// <summary>
    /// Waits for the end of the frame, then gives every cell named "multiline" a top-left pivot and
    /// sets the slider's height to that label's height.
    /// </summary>
    private IEnumerator ResetGridChild(Transform uigrid, Transform slider)
    {
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < uigrid.childCount; i++)
        {
            if (uigrid.GetChild(i).name == "multiline")
            {
                UILabel multil = uigrid.GetChild(i).GetComponent<UILabel>();
                multil.pivot = UIWidget.Pivot.TopLeft;
                slider.GetComponent<UIWidget>().height = multil.height;
            }
        }
        // Each call sets alpha to 1, so the view appears as soon as the first of these coroutines
        // finishes.
        _scrollView.alpha = 1.0f;
    }
}
/// <summary>
/// 行容器
/// </summary>
public class DetailLineData
{
    /// <summary>
    /// Looks up the slider, Grid and checked children of a cloned row by name; any of them may be
    /// missing if the row template lacks it.
    /// </summary>
    private GameObjectFinder _finder;
    public Transform Slider { get; private set; }
    public Transform Grid { get; private set; }
    public Transform Checked { get; private set; }

    public DetailLineData(Transform trans)
    {
        _finder = new GameObjectFinder(trans);
        Slider = _finder.GetChild("slider");
        Grid = _finder.GetChild("Grid");
        Checked = _finder.GetChild("checked");
    }
}
/// <summary>
/// 每个表格的内容
/// </summary>
public class DetailTableData
{
    /// <summary>
    /// Wraps a cloned table container and keeps the layout row that configures it; the title,
    /// header root, row grid and Info widget are looked up by path.
    /// </summary>
    private readonly GameObjectFinder _finder;
    public Dictionary<string, string> Line { get; private set; }
    public UILabel Title { get; private set; }
    public Transform ColumnRoot { get; private set; }
    public Transform Grid { get; private set; }
    public UIWidget Info { get; private set; }

    public DetailTableData(Transform trans, Dictionary<string, string> line)
    {
        _finder = new GameObjectFinder(trans);
        Line = line;
        Title = _finder.GetElement<UILabel>("Title/lbl_title");
        ColumnRoot = _finder.GetChild("Column");
        Grid = _finder.GetChild("Info/Grid");
        Info = _finder.GetElement<UIWidget>("Info");
    }

    /// <summary>
    /// Enlarges the header to 114 and moves Info down to -135 to fit two-line column names. Returns
    /// false without changing anything if the header root, its widget or Info is missing.
    /// </summary>
    public bool SetMultiLineCol()
    {
        bool ok = false;
        if (ColumnRoot == null)
        {
            Log.ETag("detail", "ColumnRoot is null");
            return ok;
        }
        UIWidget top = ColumnRoot.GetComponent<UIWidget>();
        if (top == null)
        {
            Log.ETag("detail", "ColumnRoot has not Widget component");
            return ok;
        }
        if (Info == null)
        {
            Log.ETag("detail", "Info is null");
            return ok;
        }
        top.height = 114;
        var pos = Info.transform.localPosition;
        Info.transform.localPosition = new Vector3(pos.x, -135, pos.z);
        ok = true;
        return ok;
    }
}
