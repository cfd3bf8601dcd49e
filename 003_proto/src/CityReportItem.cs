/*
 * Builds one city's block in the offline report. Init stores the city's offline data, clears the
 * row table, then appends rows in a fixed order: city name, resources gained, resources lost, a
 * building level-up, a research level-up and a finished army batch. The three row templates come
 * from UiCityReport and are cloned for each row. Each Init* method records the last label it
 * filled in _lastTrans. After all rows are added, the card background's bottom edge is anchored to
 * that label so the card ends just below its last visible line.
 */
using proto.new_message;
using UnityEngine;

public class CityReportItem : UiComponent
{
	/// <summary>
	/// Every generated row is parented to this table, and Init calls Reposition on it only after
	/// all rows have been added.
	/// </summary>
	private readonly UITable _itemTable;
	/// <summary>
	/// Templates are shared with the other city blocks: _res is cloned for both the gained and lost
	/// rows, _up for the building and research rows, and _complete for the army row.
	/// </summary>
	private readonly Transform _res;
	private readonly Transform _up;
	private readonly Transform _complete;
	private CityOfflineInfo _info;
    /// <summary>
    /// Holds the transform of the most recently filled label across all Init* calls. Init uses it
    /// as the bottom anchor target, so it must be set by the last row that is added.
    /// </summary>
    private Transform _lastTrans;
	private readonly UIWidget _bg;

	/// <summary>
	/// The transform passed in is a clone that UiCityReport has already instantiated. The table and
	/// background are looked up under it once, and the templates are only stored here.
	/// </summary>
	public CityReportItem(Transform trans, Transform res, Transform up, Transform complete) : base(trans)
	{
		_itemTable = GetElement<UITable>(trans, "table");
		_bg = GetElement<UIWidget>(trans, "Bg_box");
		_res = res;
		_up = up;
		_complete = complete;
	}

	private void InitTitle()
	{
		var title = GetElement<UILabel>(_itemTable.transform, "ItemTitle/Title_Item");
        
		if (title)
		{
			title.text = _info.city_name;
		}
	}

	/// <summary>
	/// Adds the gained-resources row. Each of the five counts that is zero or more is formatted
	/// with NumberFormat. A negative count is replaced by a localized text wrapped in an NGUI
	/// inline color tag. If the template fails to clone, the method logs the failure and no row is
	/// added.
	/// </summary>
	private void InitGet()
	{
		if (_res != null)
		{
			var tran = _res.InstantiateObj();
			if (tran == null)
			{
                Log.ETag("cityreport", "res ins fail");
				return;
			}
			tran.SetGridChild(_itemTable.transform, true);
			var title = GetElement<UILabel>(tran, "item/title");
			title.text = I18N.T("lixian_tips_04");

			var food = GetElement<UILabel>(tran, "item/food/Lbl_num");
		    // The same inline color code is used for every negative-value placeholder in this row.
		    var clorFlag = "FF2200";
			if (food)
			{
				if (_info.get_food >= 0)
				{
					food.text = _info.get_food.NumberFormat();
				}
				else
				{
					food.text = string.Format("[{0}]{1}[-]", clorFlag, I18N.T("lixian_tips_09"));
				}
			    // Each label that is found overwrites _lastTrans. After this row it points at the
			    // last label that exists, in the order food, wood, stone, iron, silver.
			    _lastTrans = food.transform;
			}
			var wood = GetElement<UILabel>(tran, "item/wood/Lbl_num");
			if (wood)
			{
				if (_info.get_wood >= 0)
				{
					wood.text = _info.get_wood.NumberFormat();
				}
				else
				{
					wood.text = string.Format("[{0}]{1}[-]", clorFlag, I18N.T("lixian_tips_09"));
				}
                _lastTrans = wood.transform;
            }
			var stone = GetElement<UILabel>(tran, "item/stone/Lbl_num");
			if (stone)
			{
				if (_info.get_stone >= 0)
				{
					stone.text = _info.get_stone.NumberFormat();
				}
				else
				{
					stone.text = string.Format("[{0}]{1}[-]", clorFlag, I18N.T("lixian_tips_09"));
				}
                _lastTrans = stone.transform;
            }
			var iron = GetElement<UILabel>(tran, "item/iron/Lbl_num");
			if (iron)
			{
				if (_info.get_iron >= 0)
				{
					iron.text = _info.get_iron.NumberFormat();
				}
				else
				{
					iron.text = string.Format("[{0}]{1}[-]", clorFlag, I18N.T("lixian_tips_09"));
				}
			    _lastTrans = iron.transform;
			}
			var silver = GetElement<UILabel>(tran, "item/silver/Lbl_num");
			if (silver)
			{
				if (_info.get_silver >= 0)
				{
					silver.text = _info.get_silver.NumberFormat();
				}
				else
				{
					silver.text = string.Format("[{0}]{1}[-]", clorFlag, I18N.T("lixian_tips_09"));
				}
			    _lastTrans = silver.transform;
			}
		    
        }
    }

	/// <summary>
	/// Adds the lost-resources row from the same template as the gains. Unlike InitGet, every loss
	/// value is printed as a number inside the color tag, whatever its sign.
	/// </summary>
	private void InitLost()
	{
		if (_res != null)
		{
			var tran = _res.InstantiateObj();
			if (tran == null)
			{
                Log.ETag("cityreport", "res ins fail");
				return;
			}
		    var clorFlag = "FF2200";
            tran.SetGridChild(_itemTable.transform, true);
			var title = GetElement<UILabel>(tran, "item/title");
			title.text = I18N.T("lixian_tips_05");

			var food = GetElement<UILabel>(tran, "item/food/Lbl_num");
			if (food)
			{
                // The label tint is reset to white before the color-tagged text is assigned. Each
                // of the five loss labels repeats this step.
                food.color = Color.white;
                food.text = string.Format("[{0}]{1}[-]", clorFlag, _info.lost_food.NumberFormat());
			    _lastTrans = food.transform;
			}
			var wood = GetElement<UILabel>(tran, "item/wood/Lbl_num");
			if (wood)
			{
			    wood.color = Color.white;
                wood.text = string.Format("[{0}]{1}[-]", clorFlag, _info.lost_wood.NumberFormat());
                _lastTrans = wood.transform;
            }
			var stone = GetElement<UILabel>(tran, "item/stone/Lbl_num");
			if (stone)
			{
			    stone.color = Color.white;
                stone.text = string.Format("[{0}]{1}[-]", clorFlag, _info.lost_stone.NumberFormat());
                _lastTrans = stone.transform;
            }
			var iron = GetElement<UILabel>(tran, "item/iron/Lbl_num");
			if (iron)
			{
			    iron.color = Color.white;
                iron.text = string.Format("[{0}]{1}[-]", clorFlag, _info.lost_iron.NumberFormat());
                _lastTrans = iron.transform;
            }
			var silver = GetElement<UILabel>(tran, "item/silver/Lbl_num");
			if (silver)
			{
			    silver.color = Color.white;
                silver.text = string.Format("[{0}]{1}[-]", clorFlag, _info.lost_silver.NumberFormat());
                _lastTrans = silver.transform;
            }
		}
	}

	/// <summary>
	/// Adds a building level-up row only when build_id is positive and the city_building config has
	/// a non-empty level for it. Example: a config level of "5" shows "&lt;name&gt;Lv.4" then
	/// "&lt;name&gt;Lv.5". The previous level is simply one less than the config level.
	/// </summary>
	private void InitBuild()
	{
		if (_info.build_id > 0)
		{
			var tmpLv = ConfigMgr.Instance.getValue((int) _info.build_id, "level", "city_building");
			if (!string.IsNullOrEmpty(tmpLv))
			{
				// int.Parse throws if the config value is not a plain integer. Only the
				// null-or-empty case is filtered above.
				var curLv = int.Parse(tmpLv);
				var preLv = curLv - 1;
				var tran = _up.InstantiateObj();
				if (tran == null)
				{
					Log.ETag("cityreport", "_up ins fail");
					return;
				}
				tran.SetGridChild(_itemTable.transform, true);
				var title = GetElement<UILabel>(tran, "item/lbl");
				if (title)
				{
					title.text = I18N.T("lixian_tips_06");
                    _lastTrans = title.transform;
                }
				var preInfo = GetElement<UILabel>(tran, "item/lblPre");
				// The display name comes from the building's key_name config value, which is
				// passed through I18N.
				var name = I18N.T(ConfigMgr.Instance.getValue((int) _info.build_id, "key_name", "city_building"));
				if (preInfo)
				{
					preInfo.text = string.Format("{0}Lv.{1}", name, preLv);
                    _lastTrans = preInfo.transform;
                }
				var curInfo = GetElement<UILabel>(tran, "item/lblCur");
				if (curInfo)
				{
					curInfo.text = string.Format("{0}Lv.{1}", name, curLv);
                    _lastTrans = curInfo.transform;
                }
			}
			else
			{
			    Log.DTag("cityreport", "InitBuild error can not found the record {0}", _info.build_id);
			}
		}
		else
		{
		    Log.DTag("cityreport", "InitBuild no building levelup");
		}
	}

	/// <summary>
	/// Follows the same pattern as InitBuild, but reads the Research table and takes the name from
	/// its key_1 column.
	/// </summary>
	private void InitTech()
	{
		if (_info.tech_id > 0)
		{
			var tmpLv = ConfigMgr.Instance.getValue((int) _info.tech_id, "level", "Research");
			if (!string.IsNullOrEmpty(tmpLv))
			{
				var curLv = int.Parse(tmpLv);
				var preLv = curLv - 1;
				var tran = _up.InstantiateObj();
				if (tran == null)
				{
					Log.ETag("cityreport", "_up ins fail");
					return;
				}
				tran.SetGridChild(_itemTable.transform, true);
				var title = GetElement<UILabel>(tran, "item/lbl");
				if (title)
				{
					title.text = I18N.T("lixian_tips_07");
                    _lastTrans = title.transform;
                }
				var preInfo = GetElement<UILabel>(tran, "item/lblPre");
				var name = I18N.T(ConfigMgr.Instance.getValue((int) _info.tech_id, "key_1", "Research"));
				if (preInfo)
				{
					preInfo.text = string.Format("{0}Lv.{1}", name, preLv);
                    _lastTrans = preInfo.transform;
                }
				var curInfo = GetElement<UILabel>(tran, "item/lblCur");
				if (curInfo)
				{
					curInfo.text = string.Format("{0}Lv.{1}", name, curLv);
                    _lastTrans = curInfo.transform;
                }
			}
			else
			{
			    Log.DTag("cityreport", "InitTech error can not found the record {0}", _info.tech_id);
			}
		}
		else
		{
		    Log.DTag("cityreport", "InitTech no tech levelup");
        }
	}

	/// <summary>
	/// Adds the finished-army row only when army is non-null and both army_id and army_count are
	/// positive. The row is also skipped, without a log, if fight_arms has no key_name for that id.
	/// Example: a count of 300 renders "&lt;name&gt;*300".
	/// </summary>
	private void InitArmy(ArmyData army)
	{
		if (army != null && army.army_id > 0 && army.army_count > 0)
		{
			var name = ConfigMgr.Instance.getValue((int) army.army_id, "key_name", "fight_arms");
			if (!string.IsNullOrEmpty(name))
			{
				var tran = _complete.InstantiateObj();
				if (tran == null)
				{
					Log.ETag("cityreport", "_complete ins fail");
					return;
				}
				tran.SetGridChild(_itemTable.transform, true);
				var title = GetElement<UILabel>(tran, "item/lbl");
				if (title)
				{
					title.text = I18N.T("lixian_tips_08");
                    _lastTrans = title.transform;
				}
				var info = GetElement<UILabel>(tran, "item/lbl2");
				if (info)
				{
					info.text = string.Format("{0}*{1}", I18N.T(name), army.army_count);
                    _lastTrans = info.transform;
				}
			}
		}
		else if (army != null)
		{
		    Log.DTag("cityreport", "InitArmy error armyid:{0} armycount:{1}", army.army_id, army.army_count);
        }
		else
		{
		    Log.DTag("cityreport", "InitArmy error army is null");
		}
	}

	/// <summary>
	/// Must run before the block is positioned. Later rows overwrite _lastTrans, so the call order
	/// here sets which label the background is anchored to.
	/// </summary>
	public void Init(CityOfflineInfo info)
	{
		_info = info;
		// Removes earlier generated rows so that calling Init again does not stack rows. The
		// argument here is 1, while UiCityReport.ShowList passes 0 for its own table.
		_itemTable.transform.RemoveAllChildImmediate(1);
		
		InitTitle();
		InitGet();
		InitLost();
		InitBuild();
		InitTech();
		InitArmy(_info.army_info);

		// The background is only re-anchored when it exists and has a bottom anchor configured.
		if (_bg && _bg.bottomAnchor != null)
		{
			_bg.bottomAnchor.target = _lastTrans;
			var comp = _lastTrans.GetComponent<UIWidget>();
		    if (comp)
		    {
                // Pushes the edge half the label height plus 15 pixels below the label's center.
                // For a height of 40 this gives -15 - 20 = -35. Integer division makes a height of
                // 41 also give -35.
                _bg.bottomAnchor.absolute = -15 - comp.height/2;
            }
			else
			{
				_bg.bottomAnchor.absolute = -15;
			}
			_bg.ResetAndUpdateAnchors();
		}
		// Repositioning last lays out every row appended above in insertion order.
		_itemTable.Reposition();
	}
}
