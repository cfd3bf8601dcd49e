/*
 * Controls one node in a technology tree view, whose UI lives under tObj. Init reads the node's
 * position from the object name, fills its icon and name from the Research table, and paints its
 * lock state. SetColor derives the node's look from curLv, maxLv and three checks against Research
 * rows: prerequisite techs, a required building level and resource costs. ShowLines keeps only the
 * connector lines that lead to existing parent or child nodes. It colours each one by whether the
 * nodes at its ends are unlocked, using the shared UITechnology.PageItems lookup. One loading
 * effect is held in a static field, so it is shared by every node.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class tItemInfo
{
	public int tID;

	public int rowNum;

	public int colNum;

	public int type;

	public int curLv;

	public int maxLv;

	public Transform tObj;

	public List<string> parentItem;

	public List<string> childItem;

	public bool isOpenline = false;

	private const int barWidth = 118;

	private GameObject line_bomleft;

	private GameObject line_bomright;

	private GameObject line_left;

	private GameObject line_out;

	private GameObject line_in;

	private UIButton btn;

	/// <summary>
	/// Static, so only one loading effect exists across all nodes; SetLoding replaces it and the
	/// static methods hide, show or destroy it.
	/// </summary>
	private static Transform effect;

	private Transform _selected;

	/// <summary>
	/// True while a city tech entry exists for tID and its ReseState is 0.
	/// </summary>
	public bool IsLoading
	{
		get
		{
			var i = CityTech;
			return i != null && i.ReseState == 0;
		}
	}

	/// <summary>
	/// Compares the two levels for equality only; a curLv above maxLv is not treated as max.
	/// </summary>
	public bool IsMaxLv
	{
		get
		{
			return curLv == maxLv;
		}
	}

	/// <summary>
	/// Every later method depends on tObj and the line objects resolved here. A tID of 0 marks a
	/// node without a tech: it skips the button, icon and name, but still gets its position parsed
	/// and its colours set.
	/// </summary>
	public void Init(Transform itemObj, int ID)
	{
		this.tID = ID;
		this.tObj = itemObj;
		if (this.tObj != null)
		{
			var l_line_tran = tObj.transform.FindChild("line");
			if (l_line_tran != null)
			{
				line_bomleft = l_line_tran.FindChild("line_bomLeft").gameObject;
				line_bomright = l_line_tran.FindChild("line_bomRight").gameObject;
				line_left = l_line_tran.FindChild("line_left").gameObject;
				line_out = l_line_tran.FindChild("line_out").gameObject;
				line_in = l_line_tran.FindChild("line_in").gameObject;
			}

			string str = tObj.name;
			// The name encodes type, row and column. For "10302": type is the first character, 1;
			// the row is the characters between the first and the last two, "03" = 3; the column
			// is the last two characters, "02" = 2.
			rowNum = int.Parse(str.Substring(1, str.Length - 3));
			colNum = int.Parse(str.Substring(str.Length - 2));
			type = int.Parse(str[0].ToString());
			if (tID != 0)
			{
				btn = tObj.transform.FindChild("main_bg").GetComponent<UIButton>();
				btn.tweenTarget = null;
				var l_spe = tObj.transform.FindChild("main_bg/techIcon").GetComponent<UISprite>();
				l_spe.spriteName = ConfigMgr.Instance.getValue(tID, "icon", "Research");
				var luilble = tObj.transform.FindChild("main_bg/lbl_Name").GetComponent<UILabel>();
				UIUsefulTool.DisposeLabelClamp(luilble, I18N.T(ConfigMgr.Instance.getValue(tID, "key_1", "Research")));
				SetLevel();
			}
			// The islock argument is passed along, but SetColor works out the lock state itself
			// from PreTechCompleted and curLv.
			UpdateInfos(true);
		}
	}

	/// <summary>
	/// Only switches lines on; a false flag leaves that line as it was. isOpenline becomes true
	/// even when no line changed.
	/// </summary>
	public void Drawline(bool outline, bool inline, bool bomleftline, bool bomrightline, bool leftline)
	{
		if (outline && line_out != null)
		{
			line_out.SetActive(outline);
		}
		if (inline && line_in != null)
		{
			line_in.SetActive(inline);
		}
		if (bomleftline && line_bomleft != null)
		{
			line_bomleft.SetActive(bomleftline);
		}
		if (bomrightline && line_bomright != null)
		{
			line_bomright.SetActive(bomrightline);
		}
		if (leftline && line_left != null)
		{
			line_left.SetActive(leftline);
		}
		isOpenline = true;
	}

	/// <summary>
	/// Touches all five line objects with no null checks, unlike Drawline.
	/// </summary>
	public void Closeline()
	{
		line_bomleft.SetActive(false);
		line_bomright.SetActive(false);
		line_left.SetActive(false);
		line_out.SetActive(false);
		line_in.SetActive(false);
		isOpenline = false;
	}

	public void UpdateInfos(bool islock)
	{
		if (tObj == null)
		{
			return;
		}

		SetColor(tObj.transform.FindChild("main_bg"), islock);
	}

	/// <summary>
	/// Sets the label and slider on tObj's own main_bg, but applies the mask and tints to the given
	/// main transform. This lets CopyItem paint another object in this node's state.
	/// </summary>
	private void SetColor(Transform main, bool islock)
	{
		UILabel mCon = tObj.transform.Find("main_bg/lbl_Lv").GetComponent<UILabel>();
		mCon.color = Color.white;
		mCon.text = string.Format("{0}/{1}", curLv, maxLv);
		UISlider mSlider = tObj.transform.Find("main_bg/ProgressBar_technology").GetComponent<UISlider>();
		float val = (float)curLv / maxLv;

		if (curLv > 0)
		{
			mSlider.value = val;
		}
		else
		{
			mSlider.value = 0;
		}
		bool tagIsLock = false;

		// Locked means level 0 with an unfinished prerequisite tech. A started tech is never shown
		// as locked.
		if (!PreTechCompleted && curLv == 0)
			tagIsLock = true;

		if (tagIsLock)
		{
			main.FindChild("mask").gameObject.SetActive(true);
			main.GetComponent<UISprite>().color = Color.black;
			foreach (string o in new string[] { "mask", "techIcon", "ProgressBar_technology", "ProgressBar_technology/spr_technology" })
			{
				Transform po = main.FindChild(o);
				if (po)
				{
					po.GetComponent<UISprite>().color = Color.black;
				}
			}
		}
		else
		{
			main.FindChild("mask").gameObject.SetActive(false);

			// An unlocked tech at level 0 hides the mask but keeps the black tint.
			if (curLv == 0)
			{
				main.GetComponent<UISprite>().color = Color.black;
				foreach (string o in new string[] { "mask", "techIcon", "ProgressBar_technology", "ProgressBar_technology/spr_technology" })
				{
					Transform po = main.FindChild(o);
					if (po)
					{
						po.GetComponent<UISprite>().color = Color.black;
					}
				}
			}
			else
			{
				main.GetComponent<UISprite>().color = Color.white;

				foreach (string o in new string[] { "mask", "techIcon", "ProgressBar_technology", "ProgressBar_technology/spr_technology" })
				{
					Transform po = main.FindChild(o);
					if (po)
					{
						po.GetComponent<UISprite>().color = Color.white;
					}
				}
				if (curLv == maxLv)
				{
					mCon.color = Color.yellow;
				}
				else
				{
					// The level text turns green only when prerequisite techs, the required
					// building and resources are all satisfied for the next level. Otherwise it is
					// grey; at max level it is yellow.
					if (PreTechCompleted && PreBuild && HasEnoughRes)
					{
						mCon.color = Color.green;
					}
					else
					{
						mCon.color = Color.gray;
					}
				}
			}
		}
		btn = tObj.transform.FindChild("main_bg").GetComponent<UIButton>();
		btn.tweenTarget = null;
	}

	/// <summary>
	/// Copies this node's look onto another transform. It copies the mask state, finds the icon by
	/// searching the Research rows for a matching position string, and copies the name, level text
	/// and progress.
	/// </summary>
	public void CopyItem(Transform main)
	{
		bool islock = tObj.transform.FindChild("main_bg/mask").gameObject.activeSelf;
		main.Find("mask").gameObject.SetActive(islock);

		string pos = Utils.GetPos(type, rowNum, colNum);

		var confs = ConfigMgr.Instance.getTable("Research");
		var vlist = confs.Values.ToList();
		string icon_s = string.Empty;
		for (int i = 0, imax = vlist.Count; i < imax; ++i)
		{
			// Only the first row with a matching position is used; if no row matches, the icon
			// name stays empty.
			if (vlist[i]["position"] == pos)
			{
				icon_s = vlist[i]["icon"];
				break;
			}
		}

		var l_spe = main.FindChild("techIcon").GetComponent<UISprite>();
		l_spe.spriteName = icon_s;
		main.FindChild("lbl_Name").GetComponent<UILabel>().text = I18N.T(ConfigMgr.Instance.getValue(tID, "key_1", "Research"));
		Transform l = main.FindChild("techIcon");
		SetColor(main, islock);
		l.gameObject.SetActive(true);

		UILabel mCon = main.FindChild("lbl_Lv").GetComponent<UILabel>();
		mCon.text = string.Format("{0}/{1}", curLv, maxLv);
		UISlider mSlider = main.FindChild("ProgressBar_technology").GetComponent<UISlider>();
		float val = (float)curLv / maxLv;


		if (curLv > 0)
		{
			mSlider.value = val;
		}
		else
		{
			mSlider.value = 0;
		}

		main.GetComponent<UIButton>().tweenTarget = null;

	}

	public void SetLevel()
	{
	}

	/// <summary>
	/// Instantiates obj as the shared loading effect under this node's main_bg, after destroying
	/// any effect created earlier. Errors while parenting are logged, not thrown.
	/// </summary>
	public void SetLoding(UnityEngine.Transform obj, UISprite bg)
	{
		if (!obj)
		{
			return;
		}

		if (effect)
		{
			UnityEngineExtends.DestroyImmediateObj(effect);
		}

		var eff = UnityEngineExtends.InstantiateObj(obj);
		if (!eff)
		{
			Log.ETag("develop", "obj ins fail");
			return;
		}

		effect = eff.transform;
		try
		{
			effect.parent = (tObj.transform.FindChild("main_bg"));
			effect.localPosition = Vector3.zero;
			effect.localScale = Vector3.one;
			eff.SetActive(true);

		}
		catch (System.Exception e)
		{
			Log.ETag("develop", e.Message);
		}

		// Runs once after 0.1s, because the callback returns false. It raises the effect's
		// "sphere" render queue one above the parent sprite's draw call so that the effect draws
		// in front of the node; failures are ignored.
		TimerMgr.Instance.AddTimer(() =>
		{
			if (effect && effect.transform.parent)
			{
				try
				{
					Utils.SetQ(effect.transform, "sphere", effect.transform.parent.GetComponent<UISprite>().drawCall.renderQueue + 1);
				}
				catch { }

			}
			return false;
		}, 0.1f, 0, 0f);
	}

	/// <summary>
	/// With hide true, destroys the selection marker if one exists and shows the loading effect
	/// again. With hide false, adds a new marker from go and hides the loading effect. A hide call
	/// when no marker exists does nothing.
	/// </summary>
	public void SetSelected(UnityEngine.Transform go, bool hide)
	{
		if (hide && _selected)
		{
			UnityEngineExtends.DestroyImmediateObj(_selected);
			_selected = null;
			if (effect)
				effect.gameObject.SetActive(true);
			return;
		}

		if (!hide)
		{
			var eff = UnityEngineExtends.InstantiateObj(go);
			_selected = eff.transform;
			var par = tObj.transform.FindChild("main_bg");
			_selected.parent = (par);

			_selected.localPosition = Vector3.zero;
			_selected.localScale = Vector3.one;
			eff.SetActive(true);

			if (effect)
				effect.gameObject.SetActive(false);
		}
	}

	public static void CloseLoding()
	{
		if (effect)
		{
			UnityEngineExtends.DestroyImmediateObj(effect);
			effect = null;
		}
	}

	public static void HideLoading()
	{
		if (effect)
		{
			effect.gameObject.SetActive(false);
		}
	}

	public static void ShowLoading()
	{
		if (effect)
		{
			effect.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Hides only the mask. Colours stay as they are until SetColor runs again.
	/// </summary>
	public void Unlock()
	{
		var mask = tObj.transform.Find("main_bg/mask");
		if (!mask.gameObject.activeSelf)
		{
			return;
		}
		mask.gameObject.SetActive(false);
	}

	/// <summary>
	/// A node without tObj counts as locked; otherwise the mask's own active flag decides.
	/// </summary>
	public bool IsLocked
	{
		get
		{
			if (!tObj)
			{
				return true;
			}

			return tObj.transform.FindChild("main_bg/mask").gameObject.activeSelf;
		}
	}

	/// <summary>
	/// Nodes with no tech or no object lose all their lines. Otherwise the out line appears when
	/// children exist, the bottom lines depend on which columns those children sit in, and the in
	/// line appears when parents exist. Lines that are not used are destroyed, and line_left always
	/// is.
	/// </summary>
	public void ShowLines()
	{
		if (tID == 0 || tObj == null)
		{
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_in);
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_out);
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_left);
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_bomleft);
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_bomright);
			return;
		}
		bool isInlineShow = false;
		bool isOutLineShow = false;
		bool isBomLeftShow = false;
		bool isBomRightShow = false;
		if (childItem != null && childItem.Count > 0)
		{
			string childstr = childItem[0];
			int childType = Utils.GetTp(childstr);
			// The out line is white if at least one child node is unlocked.
			bool isCopleted_line = !UITechnology.PageItems[childType][childstr].IsLocked;
			for (int i = 1; i < childItem.Count; i++)
			{
				childstr = childItem[i];
				childType = Utils.GetTp(childstr);
				if (!UITechnology.PageItems[childType][childstr].IsLocked)
				{
					isCopleted_line = true;
					break;
				}
			}
			line_out.GetComponent<UISprite>().color = (isCopleted_line ? Color.white : Color.black);

			line_out.SetActive(true);
			isOutLineShow = true;
			for (int i = 0, imax = childItem.Count; i < imax; i++)
			{
				childstr = childItem[i];
				childType = Utils.GetTp(childstr);
				bool iscompleted = !UITechnology.PageItems[childType][childstr].IsLocked;
				// Picks the bottom line by column. From column 1, a child in column 02 uses
				// bottom-left. From column 2, a child in 03 uses bottom-left and a child in 01
				// uses bottom-right. From column 3, a child in 02 uses bottom-right.
				if (colNum == 1)
				{
					if (childstr.EndsWith("02"))
					{
						line_bomleft.GetComponent<UISprite>().color = (iscompleted ? Color.white : Color.black);
						line_bomleft.SetActive(true);
						isBomLeftShow = true;
					}
				}
				else if (colNum == 2)
				{
					if (childstr.EndsWith("03"))
					{
						line_bomleft.GetComponent<UISprite>().color = (iscompleted ? Color.white : Color.black);
						line_bomleft.SetActive(true);
						isBomLeftShow = true;
					}
					else if (childstr.EndsWith("01"))
					{
						line_bomright.GetComponent<UISprite>().color = (iscompleted ? Color.white : Color.black);
						line_bomright.SetActive(true);
						isBomRightShow = true;
					}
				}
				else if (colNum == 3)
				{
					if (childstr.EndsWith("02"))
					{
						line_bomright.GetComponent<UISprite>().color = (iscompleted ? Color.white : Color.black);
						line_bomright.SetActive(true);
						isBomRightShow = true;
					}
				}
			}
		}
		if (parentItem != null && parentItem.Count > 0)
		{
			// The in line shows whether this node itself is unlocked.
			line_in.GetComponent<UISprite>().color = (IsLocked ? Color.black : Color.white);
			line_in.SetActive(true);
			isInlineShow = true;
		}
		if (isInlineShow == false)
		{
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_in);
		}
		if (isOutLineShow == false)
		{
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_out);
		}
		if (isBomLeftShow == false)
		{
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_bomleft);
		}
		if (isBomRightShow == false)
		{
			UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_bomright);
		}
		UnityEngine.UnityEngineExtends.DestroyImmediateGameObject(line_left);
	}

	/// <summary>
	/// Checks each listed resource cost against the current castle's stock. Empty or "0" costs are
	/// skipped, and one shortfall is enough to return false.
	/// </summary>
	private bool HasEnoughRes
	{
		get
		{
			string[] idx = new[] { "food", "wood", "stone", "iron", "sliver" };
			var confs = ConfigMgr.Instance.getTable("Research");
			// Uses the row tID + 1 once the tech has a level, but falls back to tID unless
			// CityTech.ReseState is 1. For example, tID 500 with curLv 2 and ReseState 1 reads row
			// 501.
			var kcurid = curLv != 0 ? tID + 1 : tID;
			if (CityTech.ReseState != 1) kcurid = tID;
			for (int i = 0, imax = idx.Length; i < imax; i++)
			{
				var cost = confs[kcurid.ToString()][idx[i]];
				if (cost != string.Empty && cost != "0")
				{
					var user = DataMgr.CurCastleInfo;
					long current = user.GetResNum(idx[i]);
					long expected = long.Parse(cost);
					if (current < expected)
					{
						return false;
					}
				}

			}
			return true;
		}
	}

	/// <summary>
	/// Any of preb1 to preb4 that is set must be a developed tech. A row that does not exist
	/// passes.
	/// </summary>
	private bool PreTechCompleted
	{
		get
		{
			string[] idx = new[] { "preb1", "preb2", "preb3", "preb4" };
			var confs = ConfigMgr.Instance.getTable("Research");
			var kcurid = curLv != 0 ? tID + 1 : tID;
			for (int i = 0; i < idx.Length; i++)
			{
				if (confs.ContainsKey(kcurid.ToString()))
				{
					var haspre = confs[kcurid.ToString()][idx[i]];

					if (haspre != string.Empty && haspre != "0")
					{
						var prepre = confs[kcurid.ToString()][idx[i]];
						if (!DataMgr.Instance.TechMgr.IsDevelopedTech(int.Parse(prepre)))
						{
							return false;
						}
					}
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Reads buildneed from the Research row, a building config id. It gets that building's
	/// required level from city_building and compares it with the highest level of that building
	/// type in the current castle. Any parse failure is reported and gives false.
	/// </summary>
	private bool PreBuild
	{
		get
		{
			var confs = ConfigMgr.Instance.getTable("Research");
			var kcurid = curLv != 0 ? tID + 1 : tID;
			// Falls back to tID's row when the next-level row does not exist.
			if (!confs.ContainsKey(kcurid.ToString())) kcurid = tID;
			var key = "buildneed";
			var pric = confs[kcurid.ToString()][key];
			var sd = ConfigMgr.Instance.getValue(pric, "level", "city_building", true);
			try
			{
				var d = int.Parse(sd);
				var user = DataMgr.CurCastleInfo;
				var db = user.BuildData.GetHighestLvByBuildType(ConfigMgr.Instance.GetBuildType(int.Parse(pric)));
				return db >= d;
			}
			catch (Exception e)
			{
				GalveniaSDK.ReportException(e, "PreBuild " + e.Message);
			}
			return false;
		}
	}

	/// <summary>
	/// Returns null when the player has no entry for tID; IsLoading handles that case.
	/// </summary>
	public CityTechInfo CityTech
	{
		get
		{
			if (DataMgr.Instance.TechMgr.cityTechnology.ContainsKey(tID))
				return DataMgr.Instance.TechMgr.cityTechnology[tID];
			return null;
		}
	}
}
