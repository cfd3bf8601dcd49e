/*
 * Lists policy entries as rows cloned from the item template into the Mid grid, in either System
 * or Research mode as set in SystemDataMgr.openSystemType. fillContent takes the first list from
 * the window argument, builds the rows with ShowSystemInfo and then opens the target popup when
 * one is pending. systemItem maps each system id to its row and is rebuilt on every ShowSystemInfo
 * call. The SYSTEM_CHANGLIST and SYSTEM_UPTARGET handlers use that map to update rows in place.
 * Each row's button opens UI_System_Reform or UI_System_Pop with a TargetSystemData built for that
 * row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISystemCountry : UIBase
{
    /// <summary>
    /// List shown in System mode; UpTargetPop reads system_state from it, and the close handler set
    /// in OpenResearch replaces it.
    /// </summary>
    List<SystemData> dataList;

    private UIGrid mid;
    private UIScrollView view;
    private UIButton close;
	/// <summary>
	/// Row transform for each system id, filled by ShowSystemInfo. It must be created before the
	/// first ShowSystemInfo call, as fillContent does.
	/// </summary>
	private Dictionary<int,Transform> systemItem ; 
    #region override
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "System_Research_CountryUI");
        
    }

    protected override void addEventListener()
    {
        // Both handlers are removed in removeEventListener with the same delegates.
        EventMgr.Instance.AddEventListener<TargetSystemData>(EVENT.SYSTEM_CHANGLIST, UpResearchStstem);
		EventMgr.Instance.AddEventListener<TargetSystemData>(EVENT.SYSTEM_UPTARGET, UpTargetPop);
    }

    protected override void fillContent()
    {
        dataList = this.GetArgData<List<SystemData>>();
        //通用
        mid = this.getElement<UIGrid>("View/view/Mid");
        view = this.getElement<UIScrollView>("View/view");
        close = this.getElement<UIButton>("Top/Btn_Return");
        close.onClick.Add(new EventDelegate(Close));

		systemItem = new Dictionary<int, Transform> ();
		ShowSystemInfo (dataList);
        // Opens the target popup straight away when SystemDataMgr reports a target.
        OpenSystemTraget();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<TargetSystemData>(EVENT.SYSTEM_CHANGLIST, UpResearchStstem);
		EventMgr.Instance.RemoveEventListener<TargetSystemData>(EVENT.SYSTEM_UPTARGET, UpTargetPop);
    }

    #endregion

	public override void ClickReturnBack ()
	{
		Close ();
	}


	void ShowKey()
	{
		UILabel lblTitle = this.getElement<UILabel>("Top/Titile/lbl_Titile");

		switch (SystemDataMgr.Instance.openSystemType)
		{
		case OpenSystemType.System:

			// In System mode the title follows systemType: interior gives system_5, and any other
			// type gives system_6.
			lblTitle.text = SystemDataMgr.Instance.systemType == proto.new_message.SystemType.system_type_interior ? I18N.T("system_5") : I18N.T("system_6");
			break;
		case OpenSystemType.Research:

			lblTitle.text = I18N.T("system_23");   //  研究
			break;
		}

    }

    /// <summary>
    /// 加载系统内容
    /// </summary>
    void ShowSystemInfo(List<SystemData> data)
    {
		ShowKey ();
        // Old rows are destroyed and the map is cleared first, so a rebuild never leaves ids
        // pointing at removed rows.
        mid.transform.RemoveAllChildImmediate(0);
		systemItem.Clear ();

        Transform item = this.getElement<Transform>("item");
        for (int i = 0, imax = data.Count; i < imax; i++)
        {
            // Reads icon, key_1, key_description and type from the policies row for this id.
            var key =
            ConfigMgr.Instance.getLine(data[i].system_id, "policies");

            Transform sys = item.InstantiateObj();

            UISprite icon_img = this.getElement<UISprite>(sys, "IconBox/Icon_picture/Icon");
            icon_img.spriteName = key["icon"];

            int currLv = data[i].system_state;
			bool isTarget = data [i].system_active == 1;
			var fx = this.getElement<Transform>(sys, "IconBox/Icon_picture/FX_UI021");
			// The effect marks the row whose id equals the current target_system.
			fx.gameObject.SetActive (data [i].system_id == SystemDataMgr.Instance.systemData.target_system);
            // 体制名
            UILabel lableName = this.getElement<UILabel>(sys, "Label_Title");
            lableName.text = I18N.T(key["key_1"]);
            // 体制简介
            lableName = this.getElement<UILabel>(sys, "Label_Des");
            lableName.text = I18N.T(key["key_description"]);
			//btnClick
			UIButton btnClickResearch = this.getElement<UIButton>(sys, "Btn_Research");
            // 按钮文字
            lableName = this.getElement<UILabel>(sys,"Btn_Research/Lbl_NEW");
			// A duplicate id in data overwrites the earlier row in the map, so only the last such
			// row gets event updates.
			systemItem [data [i].system_id] = sys;
			int id = data [i].system_id;

			proto.new_message.SystemType type = (proto.new_message.SystemType)int.Parse(key["type"]);
            TargetSystemData  sargetData  = new TargetSystemData ();
			sargetData.systemId = SystemDataMgr.Instance.systemData.target_system;
			sargetData.selectSystem =id;
			sargetData.cityId = DataMgr.CCastleGuid;
			sargetData.type = type;
            switch (SystemDataMgr.Instance.openSystemType)
            {
                // In System mode, state 1 gets a red button that opens the reform window, and any
                // other state gets a green one that opens the popup. The active entry
                // (system_active 1) is disabled and labelled system_7.
                case OpenSystemType.System:
					BindEvent(btnClickResearch,sargetData, currLv);
					btnClickResearch.isEnabled = !isTarget;
					btnClickResearch.normalSprite = currLv == 1 ? "Btn_red_2" : "Btn_Green_2";
					lableName.text = currLv == 1 ? I18N.T("system_btn_1") : I18N.T("system_17");
                    if (isTarget)
					{
						lableName.text = I18N.T("system_7");   //  选中
					}
                    break;
                // In Research mode, entries with state 1 are disabled and labelled system_22; the
                // others open the popup.
                case OpenSystemType.Research:
					BindEvent(btnClickResearch,sargetData, currLv);
					btnClickResearch.isEnabled = !(currLv == 1);
					btnClickResearch.normalSprite = "Btn_Green_2";
					lableName.text = currLv == 1 ? I18N.T("system_22") : I18N.T("system_17");   //  完成 // 研究
                    break;
            }
            // Passing false keeps the clone's local transform instead of its world position.
            sys.SetParent(mid.transform, false);
        }

        // The grid layout and the scroll position are reset only after all rows have been added.
        mid.Reposition();
        view.ResetPosition();

		var ds = this.getElement<Collider>("View/drag");
		// Dragging the list is disabled in System mode.
		ds.enabled = !(SystemDataMgr.Instance.openSystemType ==  OpenSystemType.System);
    }
    /// <summary>
    /// 打开研究系统
    /// </summary>
    void OpenResearch()
    {
		// The merged, sorted list is built before the mode changes. The new close handler switches
		// back to System mode and rebuilds the rows from the list for the current systemType.
		var researchList = GetSystemData ();
        SystemDataMgr.Instance.openSystemType = OpenSystemType.Research;

        close.onClick.Clear();
		close.onClick.Add(new EventDelegate(delegate {

            SystemDataMgr.Instance.openSystemType = OpenSystemType.System;
			switch (SystemDataMgr.Instance.systemType) {
			case  proto.new_message.SystemType.system_type_interior:
				dataList = SystemDataMgr.Instance.GetSystemData (proto.new_message.SystemType.system_type_interior);
				break;
			case  proto.new_message.SystemType.system_type_military:
				dataList = SystemDataMgr.Instance.GetSystemData (proto.new_message.SystemType.system_type_military);
				break;
			}

			ShowSystemInfo(dataList);

            close.onClick.Clear();
			// Close is added back from a timer callback that returns false, so it runs once after
			// 0.1, not inside the click handler that is still running.
			TimerMgr.Instance.AddTimer (delegate() {
				close.onClick.Add (new EventDelegate (Close));
				return false;
			}, 0.1f, 0);

            
        }));

		ShowSystemInfo (researchList);
    }
    /// <summary>
    /// 事件添加
    /// </summary>
	void BindEvent(UIButton onClick,TargetSystemData sargetData, int curreLv)
    {
        switch (SystemDataMgr.Instance.openSystemType)
        {
            case OpenSystemType.System:

                if (curreLv == 1)
                {
					onClick.onClick.Add(new EventDelegate(delegate
					{
						UIMgr.Instance.OpenWithObj (EUIPage.UI_System_Reform, sargetData);
					}));
                }
                else
                {
					onClick.onClick.Add(new EventDelegate(delegate
					{
						UIMgr.Instance.OpenWithObj (EUIPage.UI_System_Pop, sargetData);
					}));
                }

                break;
            case OpenSystemType.Research:
                    onClick.onClick.Add(new EventDelegate(delegate
                    {
						UIMgr.Instance.OpenWithObj (EUIPage.UI_System_Pop, sargetData);
                    }));
                break;
        }
    }

    /// <summary>
    /// 刷新研究按钮状态
    /// </summary>
	void UpResearchStstem(CoreEvent<TargetSystemData> e)
    {

		TargetSystemData  sargetData  = e.Data;
		// In Research mode the whole list is rebuilt from merged data; in System mode only the row
		// for e.Data.systemId changes.
		if (SystemDataMgr.Instance.openSystemType == OpenSystemType.Research)
		{
			var curdataList = GetSystemData ();
			ShowSystemInfo(curdataList);
		}
		else 
		{
			Transform trans;

			// A missing row is logged and skipped; a destroyed row is skipped without a log.
			if (!systemItem.TryGetValue (sargetData.systemId, out trans)) {
                Log.ETag("ui", "cant found the systemid {0}",sargetData.systemId);
				return;
			}

			if(trans == null) return;

			var curdataList = GetSystemData ();
			var index = curdataList.FindIndex (it=>{return it.system_id == sargetData.systemId;});
			if (index == -1) {
				Log.ETag("ui", "systemDatas cant found the systemId {0}",sargetData.systemId);
				return;
			}
			var lables = this.getElement<UILabel>(trans,"Btn_Research/Lbl_NEW");
			lables.text =	I18N.T("system_btn_1") ;
			var btnClickResearch = this.getElement<UIButton>(trans, "Btn_Research");
			btnClickResearch.normalSprite = curdataList[index].system_state == 1 ? "Btn_red_2" : "Btn_Green_2";
			// Handlers are cleared before the new binding is added, so the row then opens only
			// UI_System_Reform with the event data.
			btnClickResearch.onClick.Clear ();
			btnClickResearch.onClick.Add(new EventDelegate(delegate
				{
					UIMgr.Instance.OpenWithObj (EUIPage.UI_System_Reform, e.Data);
				}));
		}
    }

	/// <summary>
	/// 刷新冲突的国策
	/// </summary>
	void UpTargetPop(CoreEvent<TargetSystemData> e){

		TargetSystemData args = e.Data;

		//如果没有targe系统的话 不用检测冲突
		if (args.systemId <= 0 || systemItem == null) {
			return;
		}

		foreach (var item in systemItem) {
			Transform sys = item.Value;
			// Rows destroyed since the last rebuild fail this check and are skipped.
			if (sys) {
				var fx = this.getElement<Transform>(sys, "IconBox/Icon_picture/FX_UI021");
				fx.gameObject.SetActive (e.Data.systemId == item.Key);
				var btnClickResearch = this.getElement<UIButton>(sys, "Btn_Research");
				btnClickResearch.onClick.Clear ();
				// Each row is rebound with the new target id as systemId and its own id as
				// selectSystem, taking the type from config and the state from dataList.
				proto.new_message.SystemType type = (proto.new_message.SystemType)int.Parse (ConfigMgr.Instance.getValue (item.Key, "type", "policies"));
				TargetSystemData  sargetData  = new TargetSystemData ();
				sargetData.systemId = e.Data.systemId;
				sargetData.selectSystem =item.Key;
				sargetData.cityId = DataMgr.CCastleGuid;
				sargetData.type = type;
				BindEvent(btnClickResearch, sargetData, dataList.Find(x=>x.system_id== item.Key).system_state);
			}
		}

	}

	/// <summary>
	/// 获取系统 排序 国策体制
	/// </summary>
	List<SystemData> GetSystemData (){

		// Merges interior and military entries and keeps only states 0 and 1: state 0 comes first,
		// then state 1, each sorted by ascending system_id. For example, (id 5, state 0), (id 2,
		// state 1), (id 3, state 0) gives 3, 5, 2.
		List<SystemData> arr = new List<SystemData>();

		arr.AddRange (SystemDataMgr.Instance.GetSystemData (proto.new_message.SystemType.system_type_interior));
		arr.AddRange(SystemDataMgr.Instance.GetSystemData (proto.new_message.SystemType.system_type_military));

		arr.Sort ((a,b)=>{return a.system_state >= b.system_state ? 1 : -1;});
		var prevArr = arr.FindAll (x => {return x.system_state == 0;});
		prevArr.Sort ((p, q) => {
			return p.system_id >= q.system_id ? 1 : -1;
		});

		var nextArr = arr.FindAll (x => {return x.system_state == 1;});
		nextArr.Sort ((p, q) => {
			return p.system_id >= q.system_id ? 1 : -1;
		});

		var datas = new List<SystemData>();

		datas.AddRange (prevArr);
		datas.AddRange (nextArr);

		return datas;
	}

    void OpenSystemTraget()
    {
        // Does nothing unless SystemDataMgr reports a target.
        if(!SystemDataMgr.Instance.IsTarget) return;
        TargetSystemData sargetData = new TargetSystemData();
        sargetData.systemId = SystemDataMgr.Instance.systemData.target_system;
        // The stored level is the config level minus one; for example, a policies level of 3 gives
        // systemLv 2. int.Parse throws if the value is not a number.
        sargetData.systemLv = int.Parse(ConfigMgr.Instance.getValue(SystemDataMgr.Instance.systemData.target_system, "level", "policies")) - 1;
        sargetData.selectSystem = SystemDataMgr.Instance.systemData.target_system;
        sargetData.cityId = DataMgr.CCastleGuid;
        sargetData.type = (proto.new_message.SystemType)int.Parse(ConfigMgr.Instance.getValue(SystemDataMgr.Instance.systemData.target_system, "type", "policies"));
       
        UIMgr.Instance.OpenWithObj(EUIPage.UI_System_Pop, sargetData);
    }
}
