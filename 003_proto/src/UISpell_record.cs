/*
 * Shows a popup listing the latest spell-cast records for the current castle. Open loads the
 * "Spell_recordUI" asset, and fillContent binds the labels and the return button before sending
 * the record request. RespMagicRecord keeps the returned list in data and builds at most 25 rows.
 * UIWrapContent then reuses those rows, and GenRecord refills a row from data for whatever index
 * the row now shows. An empty list, or a reply for another castle, closes the UI_Empty page and
 * opens the empty-space page with the "buff_9" text.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using UnityEngine;
using proto.new_message;

public class UISpell_record : UIBase {

    private readonly string UIAssetName = "Spell_recordUI";

    private Transform btnReturn;
    private UILabel lblTitle;
    private UILabel lblNick;
    private UILabel lblMagicName;
    private UILabel lblReleaseTime;
    private Transform prefab;
    private UILabel lblItemName,lblItemMagicName,lblItemLv,lblItemTime;
    private UIGrid grid;
    private UIWrapContent content;

    List<MagicRecordInfo> data;

    protected override void addEventListener()
    {}
    
    /// <summary>
    /// The back action does nothing unless IsMax() is true. Otherwise it closes the window the same
    /// way the close button does.
    /// </summary>
    public override void ClickReturnBack () 
    {
        if (!IsMax()) {
			return;
		}
        CloseWindow(null);
    }
    
    protected override void fillContent()
    {   
        // If a UI_Empty page is still open, it is closed before this window binds its own
        // elements.
        if(UIMgr.Instance.GetPage(EUIPage.UI_Empty)!=null)
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
        }

        Transform title = getChild("Title");
        btnReturn = getChild(title, "btn_Close");
        lblTitle = getElement<UILabel>(title, "lbl_Title");
        Transform item_Title = getChild("Item_Title");
        lblNick = getElement<UILabel>(item_Title, "lbl_name");
        lblMagicName = getElement<UILabel>(item_Title, "lbl_magic");
        lblReleaseTime = getElement<UILabel>(item_Title, "lbl_time");
        
        prefab = getChild("Item_info");
        lblItemName = getElement<UILabel>(prefab, "Lbl_name");
        lblItemMagicName = getElement<UILabel>(prefab, "Lbl_magicname");
        lblItemLv = getElement<UILabel>(prefab, "Lbl_LV");
        lblItemTime = getElement<UILabel>(prefab, "Lbl_time");

        grid = getElement<UIGrid>("Drag_panel/Panel/grid");
        content=grid.GetComponent<UIWrapContent>();
        UIEventListener.Get(this.btnReturn).onClick = () => CloseWindow(null);
        
        // The request goes out only after grid and content are bound, because the response
        // callback fills rows into them.
        ReqMagicRecord();
    }

    void CloseWindow(GameObject go)
    {
        // Closing removes any UI_Empty page and raises the buff-list update event before the
        // window itself closes.
        if(UIMgr.Instance.GetPage(EUIPage.UI_Empty)!=null)
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
        }
		EventSysteam.RaiseUpdateBuffList ();
        Close();
    }
    
    protected override void handleLanguage()
    {
        this.lblTitle.text = I18N.T("buff_5");
        this.lblNick.text = I18N.T("buff_6");
        this.lblMagicName.text = I18N.T("buff_7");
        this.lblReleaseTime.text = I18N.T("buff_8");
    }

    protected override void removeEventListener()
    {}

    protected override void afterFillContent()
    {}

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    //请求法术释放最后记录
    void ReqMagicRecord(){
        c2s_Get_Magic_Record_Request request =new c2s_Get_Magic_Record_Request();
        // The request carries the current castle GUID as a uint, and the response is checked
        // against the same value.
        request.castle_id=(uint)DataMgr.CCastleGuid;
        byte[] sendBytes=Serialize.GetProtocolBuffer<c2s_Get_Magic_Record_Request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Get_Magic_Record_Request,sendBytes,RespMagicRecord); 
    }

    //返回法术释放最后记录
    void RespMagicRecord(byte[] msg){
        s2c_Get_Magic_Record_Response response=Serialize.Gamelogic_Deserialize<s2c_Get_Magic_Record_Response>(msg);
        // A reply whose castle_id differs from the current castle is handled exactly like an empty
        // record list.
        if(response.castle_id==DataMgr.CCastleGuid)
        {
            data=response.record_list;
            if (data != null && data.Count > 0)
            {
                // Only up to 25 row objects are created. With 40 records, 25 rows are built and
                // maxIndex is set to 40, so UIWrapContent recycles the 25 rows to reach the
                // remaining 15.
                int count = 25;
                for (int i = 0; i < data.Count && i < count; i++)
                {
                    Transform item = prefab.InstantiateObj();
                    // If instantiating the row template fails, filling stops at once, and the grid
                    // reposition and wrap-content setup below are skipped.
                    if (item == null)
                    {
                        return;
                    }
                    item.SetGridChild(grid.transform, true);
                    GenRecord(item, i);
                }
                grid.Reposition();
                if(content)
                {   
                    content.onInitializeItem = (o,index,lastIndex) => {
                        // A negative wrap index is turned into a positive position, so index -3
                        // reads data[3].
                        GenRecord(o.transform, Mathf.Abs(index));
                    };
                    content.itemSize = 11;
                    content.cellHeight = Mathf.RoundToInt( grid.cellHeight);
                    content.maxIndex=data.Count;
                    content.ReStart();            
                }
            }
            else
            {
                UIMgr.Instance.Close(EUIPage.UI_Empty);
                DataMgr.Instance.whetherOpenSpacePage(0, "buff_9", true, -50f);
            }
        }
        else
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
            DataMgr.Instance.whetherOpenSpacePage(0, "buff_9", true, -50f);
        }
    }
    
    void GenRecord(Transform go ,int i )
    {
        // Each row is renamed to its record index as a string, so "7" is the row showing data[7].
        go.name = i.ToString();

        MagicRecordInfo info = data[i];
        // The magic's config key comes from the magic_exp table. The magic_skill table then gives
        // its type, which picks the colour, and its name key.
        string key = ConfigMgr.Instance.getValue(info.magic_id, "tpye", "magic_exp");
        string kinds = ConfigMgr.Instance.getValue(key, "type", "magic_skill");
        
        getElement<UILabel>(go.transform, "Lbl_name").text = (!string.IsNullOrEmpty(info.league_tag) ? ("("+info.league_tag+")") : "") + info.role_name;
        string colorStr = "[0a28b6]";
        // Types "1", "2" and "3" each get their own NGUI colour tag. Any other type keeps the
        // default, which is the same as type "1".
        switch (kinds)
        {
            case "1":
                colorStr = "[0a28b6]";
                break;
            case "2":
                colorStr = "[e032ff]";
                break;
            case "3":
                colorStr = "[ffff00]";
                break;
        }
        key = ConfigMgr.Instance.getValue(key,"key_name","magic_skill");
        // Each colour tag is closed with "[-]", so the colour applies only to the magic name and
        // the level text.
        getElement<UILabel>(go.transform, "Lbl_magicname").text =colorStr +I18N.T(key)+"[-]";
        getElement<UILabel>(go.transform, "Lbl_LV").text =colorStr+ "Lv " + ConfigMgr.Instance.getValue(info.magic_id, "lv", "magic_exp")+"[-]";
        // The server's magic_time is converted through DateTimeUtil.GetTime and shown as month/day
        // and 24-hour time.
        getElement<UILabel>(go.transform, "Lbl_time").text =DateTimeUtil.GetTime(info.magic_time.ToString()).ToString("MM/dd HH:mm:ss");
    }
}

public class MagicRecordData{
        public string Leaguage;//联盟名字(全)
        public string Nick;//名字
        public uint MagicId;//魔法id
        public uint Level;//等级
        public long Time;//使用时间(秒)
    }
