/*
 * Language picker for the alliance. fillContent builds one AlliLItem per row of the "language"
 * config table and ticks the chosen language. Each tick also dispatches event 468 with the
 * language id. In mode 1, going back sends the choice to the server if it differs from the
 * league's language.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_Language : UIBase
{
	private Transform _lItem;
	private UIGrid _itemParent;
	private Transform _btnReturn;
	/// <summary>
	/// Argument passed in when the page is opened. Only mode 1 sends the choice to the server.
	/// </summary>
	private int _mode;
	private readonly List<AlliLItem> _items = new List<AlliLItem> ();
	/// <summary>
	/// Kept across fillContent calls and read from the league only while it is below 0, so a later
	/// refill keeps the player's pick.
	/// </summary>
	private int _lanId = -1;

	public override void Open (UIData uidata, object data = null)
	{
		base.Open (uidata, data);
		AssetsMgr.Instance.GetAsset (onLoadRes, "ui.ab", new []{"Alliance_Language"});
	}

	protected override void fillContent ()
	{	
		_mode = GetArgData<int>();
		getElement<UILabel> ("Top/Bg/lbl_Title").text = I18N.T ("union_161");
		_lItem = getChild ("LItem");
		_itemParent = getElement<UIGrid> ("DragPanel/Panel/Grid");
		_btnReturn = getChild ("Top/Btn_Return");
		UIEventListener.Get (_btnReturn).onClick = Btn_ReturnFunc;
	
		var files = ConfigMgr.Instance.getTable("language");
		ClearItems();
		// A row that fails to instantiate is logged and skipped, so the list can be shorter than
		// the table.
		foreach (var v in files){
	    	var  tmp = _lItem.InstantiateObj();
	    	if(tmp == null)
	    	{
	    		Log.ETag("alliance", "LItem ins fail");
	    		continue;
	    	}
			UIUsefulTool.SetGridChild (tmp, _itemParent.transform);
	    	AlliLItem item = new AlliLItem(tmp);
	    	item.OnClicked = OnClickLanguage;
	    	item.Init(v);
	    	_items.Add(item);
	    }
	    _itemParent.repositionNow = true;
		if (_lanId < 0)
			_lanId = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLanguage;
		AllicLangueSetFunc(_lanId);
	}

	void OnClickLanguage (AlliLItem item)
	{					
		AllicLangueSetFunc(item.LagId);
	}

	void ClearItems()
	{
		for (int i = 0, n = _items.Count; i < n; i++)
			_items[i].Dispose();
		_items.Clear();
	}

	public override void Dispose()
	{
		ClearItems();
		base.Dispose();
	}

	public override void ClickReturnBack()
	{
		Btn_ReturnFunc();
	}

	/// <summary>
	/// Ticks only the item whose LagId matches, then tells listeners through event 468, including
	/// for the first selection in fillContent.
	/// </summary>
	void AllicLangueSetFunc(int id)
	{	    	
    	_lanId = id;    	
    	for (int i = 0, n = _items.Count; i < n; i++)    	
    		_items[i].SetCheck(_items[i].LagId==id);
		EventMgr.Instance.DispatchEvent (new CoreEvent<int> (468, id));
    	
    }
    
    void Btn_ReturnFunc()
	{
		if (_mode == 1) {
			// A value of -1 or the league's current language sends nothing.
			if (_lanId > -1 && DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLanguage != _lanId) {
				C2S.c2s_set_league_language_request(_lanId);
			}
		}
		Close();		
	}

	/// <summary>
	/// Always true; the setter ignores what it is given.
	/// </summary>
	protected override bool UseSortOrder {
		get {
			return true;
		}
		set {
		}
	}
}
