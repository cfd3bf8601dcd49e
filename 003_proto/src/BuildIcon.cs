/*
 * Shows one building-type icon that starts dark and turns white when its type is available, and
 * explains it with a tip on press. SetIconSp fills in the sprite, name and count visibility and
 * sets the color to black. setSpritColor turns the icon white for a matching type, and
 * OnIconPressed reads that color to choose the tip. The tip text is kept in a field between calls
 * so a drag can reuse it.
 */
using UnityEngine;

public class BuildIcon : MonoBehaviour {

	public UISprite Icon;
	public UISprite Lock;
	public GameObject NumGroup;
	public UILabel NumLable;
	public UILabel BuildName;
	/// <summary>
	/// Compared with the type passed to setSpritColor; left at -1 it matches only a caller passing
	/// -1.
	/// </summary>
	public int buildType = -1;
	private string tips = string.Empty;
	void Awake(){
		if (Icon) {
			Icon.gameObject.AddComponent<UIDragScrollView> ();
		}
	}

	//设置icon高亮
	public void SetIconSp(string SpName,bool IsNumShow,string name){
		Lock.gameObject.SetActive (false);
		BuildName.text = name;
		Icon.spriteName = SpName;
		SetNumShow (IsNumShow);
		Icon.MakePixelPerfect ();
		// Applied after MakePixelPerfect, so the sprite ends at half its native pixel size.
		Icon.gameObject.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		UIEventListener.Get (Icon).onPress += OnIconPressed;
		UIEventListener.Get (Icon).onDrag += onDrag;
	}
	void onDrag(Transform go, Vector2 ve){
		if (Mathf.Abs (ve.x) >= 2 || Mathf.Abs (ve.y) >= 2) {
			UIMgr.Instance.ExplainTips (tips, false, Vector2.zero, TipDirection.Bottom2Top, true, Vector2.zero, true);
		}
	}
	void OnIconPressed(GameObject go, bool pressed){
		// White is set only by setSpritColor, so the color doubles as the available-or-not flag;
		// any other color shows the fixed tip.
		if(Icon.color == Color.white ){
			int C_num=DataMgr.Instance.GetCityBuildCountByType (TownHallMgr.Instance.Castle.GUID, (global::BuildingType)buildType);
			System.Collections.Generic.List<CityBuildInfo> templistType = DataMgr.Instance.GetCityBuildListByType (TownHallMgr.Instance.Castle.GUID, (BuildingType)buildType);
			//获取最高的建筑等级
			int C_maxLevel=0;
			// Keeps the highest BuildLv, e.g. levels 3, 5, 2 give 5; an empty list leaves 0.
			for (int i =0; i < templistType.Count; i++) {
				if (templistType[i].BuildLv>C_maxLevel) {
					C_maxLevel=templistType[i].BuildLv;
				}
			}
			tips=string.Format (I18N.T("btn_city_management_31"), BuildName.text,C_num,C_maxLevel);
			UIMgr.Instance.ExplainTips (tips, pressed, new Vector2(0f,go.transform.position.y), TipDirection.Bottom2Top, false,new Vector2(0,60));
		}else {
			tips=I18N.T("btn_city_management_32");
			UIMgr.Instance.ExplainTips (tips, pressed, new Vector2(0f,go.transform.position.y), TipDirection.Bottom2Top, false,new Vector2(0,60));
		}
	}

	public void setSpritColor(int m_buildType,bool isShowNUM,int num){
		if (m_buildType == buildType) {
			Icon.color = Color.white;
			if (isShowNUM) {
				NumGroup.SetActive (true);
				NumLable.text = num.ToString ();
			} else {
				NumGroup.SetActive (false);
			}
		}
	}

	//设置icon变暗
	private void SetNumShow(bool IsShow){								//设置产出icon数量显示
		Icon.color = Color.black;
		if (IsShow) {
			NumGroup.SetActive (true);
		} else {
			NumGroup.SetActive(false);
		}
	}
}
