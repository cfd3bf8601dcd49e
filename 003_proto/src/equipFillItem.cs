/*
 * Drives one equipment cell in an inventory view: it shows the icon, quality frame, level and an
 * "equipped" flag, and supports a multi-select edit mode. The edit, checked and equipped states
 * are not kept in fields; they are read back from whether their child objects are active. A global
 * edit-mode event, subscribed in the constructor and released by Dispose, switches edit mode for
 * every cell and clears its selection. Clicking the icon toggles selection in edit mode and
 * broadcasts a check event on every click. Refresh picks the edit-box sprite and a white or black
 * tint from the edit mode and whether a hero wears the item.
 */
using proto.new_message;
using UnityEngine;

public class EquipFillItem
{
    /// <summary>装备ID</summary>
    public EquipmentInfo EquipmentInfo{get; private set;}
    /// <summary>编辑模式</summary>
    public bool EditMode{
        // True when the edit box object is active. False, with an error log, when the box was not
        // found.
        get{
            var bEdit = false;
            if (_edit == null) {
                Log.ETag("equip", "_edit is null");
            }else{
                bEdit = _edit.gameObject.activeSelf;
            }
            return bEdit;
        }
    }
    /// <summary>装备是否在身上</summary>
    public bool InBody{
        // Reflects the flag that Init set from HeroMgr, not a fresh query.
        get{
            var inBody = false;
            if (_flagInAvatar == null) {
                Log.ETag("equip", "_flagInAvatar is null");
            }else{
                inBody = _flagInAvatar.gameObject.activeSelf;
            }
            return inBody;
        }
    }
    /// <summary>装备状态（是否选中）</summary>
    public bool Checked{
        get{
            var yes = false;
            if (_check == null) {
                Log.ETag("equip", "check is null");
            }else{
                yes = _check.gameObject.activeSelf;
            }
            return yes;
        }
    }
    /// <summary>状态发生变化时触发</summary>
    public System.Action<EquipFillItem> OnCheckChanged;

    /// <summary>
    /// Element paths are relative to obj. Check(false) runs first and reads InBody from the
    /// prefab's flag. Edit(false) then hides the box, and Refresh tints the cell white without
    /// touching EquipmentInfo, so this works before Init.
    /// </summary>
    public EquipFillItem(Transform obj){
        _obj = obj;
        var finder = new GameObjectFinder(obj);
        _icon =          finder.GetElement<UISprite>("Icon");
        _qua =           finder.GetElement<UISprite>("Icon/quality");
        _grade =         finder.GetElement<UILabel> ("Grade/Label");
        _flagInAvatar =  finder.GetElement<UISprite>("Icon/InAvatar");
        _edit =          finder.GetElement<UISprite>("Icon/box");
        _check =         finder.GetChild            ("Icon/box/gou");
        Check(false);
        Edit(false);

        UIEventListener.Get(_icon).onClick = ClickIcon;
        AddEventListener();
    }

    readonly UISprite _icon;
    readonly UISprite _qua;
    readonly UILabel  _grade;
    readonly UISprite _edit;
    readonly Transform _check;
    readonly UISprite _flagInAvatar;
    readonly Transform _obj;

    /// <summary>
    /// Equipped items cannot be selected. The candrop event goes out on every click, in or out of
    /// edit mode, with this cell as its data.
    /// </summary>
    void ClickIcon(){
        if (EditMode) {
            if (InBody) {
                Log.I("equip", "the equip is in hero body cant decompose");
            }else{
                Check(!Checked);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<EquipFillItem>((int)GlobalEnum.notifyEvent.event_check_equip_candrop, this));
    }

    /// <summary>初始化装备信息</summary>
    /// <param name="equipInfo">装备ID</param>
    public bool Init(EquipmentInfo equipInfo){
        bool inited = false;
        EquipmentInfo = equipInfo;
        if (equipInfo == null) {
            return inited;
        }
        if (_icon) {
            _icon.spriteName = ConfigMgr.Instance
                .getValue((int)equipInfo.item_id, "icon", "item_equipment");
        }
        // int.Parse throws if the config type entry is missing or non-numeric.
        var type = int.Parse(ConfigMgr.Instance
            .getValue((int)equipInfo.item_id, "type", "item_equipment"));
        // Writes into the caller's equipInfo: pos is the config type minus one, so type 3 gives
        // pos 2.
        equipInfo.pos = (uint)(type-1);
        if (_qua) {
            _qua.spriteName = Utils.GetEquipQ((int)equipInfo.quality);
        }
        if (_grade) {
            _grade.text = ConfigMgr.Instance
                .getValue((int)equipInfo.item_id, "equip_level", "item_equipment");
        }
        // Equipped state is read once here. InBody and Check rely on the resulting flag until the
        // next Init.
        var inBody = HeroMgr.Instance.HasPuton((int)equipInfo.ins_id);
        if (_flagInAvatar) {
            _flagInAvatar.transform.SetActive(inBody);
        }
        
        Refresh();

        inited = true;
        return inited;
    }
    
    void Edit(bool show){
        if (_edit) {
            _edit.transform.SetActive(show);
        }else{
            Log.ETag("equip", "edit is null");
        }
        Refresh();
    }

    /// <summary>
    /// In edit mode, equipped items get the 01 sprite and a black tint, and other items get the 02
    /// sprite and white. The edit-mode branch dereferences EquipmentInfo, so edit mode should only
    /// be entered after a successful Init.
    /// </summary>
    void Refresh(){
        if (EditMode) {
            if (_edit) {
                var inbody = HeroMgr.Instance.HasPuton((int)EquipmentInfo.ins_id);
                if (inbody) {//已镶嵌
                    _edit.spriteName = "Spr_ShouCang_01";
                    Disable();
                }else{
                    _edit.spriteName = "Spr_ShouCang_02";
                    Enable();
                }
            }else {
                Log.ETag("equip", "edit is null");
                Disable();
            }
        }else{
            if (_edit) {
                _edit.spriteName = "Spr_ShouCang_02";
            }else {
                Log.ETag("equip", "edit is null");
            }
            Enable();
        }
    }

    /// <summary>设置装备为未选中状态</summary>
    /// <param name="show">如果是false表示不选中，提示此装备在英雄身上既不选中</param>
    public void Check(bool show){
        if (!InBody) {
            var stateChanged = (Checked != show);
            if (_check) {
                _check.transform.SetActive(show);
            }
            if (stateChanged) {
                if (OnCheckChanged != null) {
                    OnCheckChanged(this);
                }else{
                    Log.WTag("equip", "please set OnCheckChanged");
                }
            }
        }else{
            Log.I("equip", "inbody cant check");
        }
    }

    void AddEventListener(){
        EventMgr.Instance.AddEventListener<bool>((int)GlobalEnum.notifyEvent.event_set_equip_edit_mode, OnSetEquipEditMode);
    }
    void RemoveEventListener(){
        EventMgr.Instance.RemoveEventListener<bool>((int)GlobalEnum.notifyEvent.event_set_equip_edit_mode, OnSetEquipEditMode);
    }
    
    /// <summary>
    /// Call this when the cell is discarded so the global edit-mode event no longer reaches it;
    /// Delete does not unsubscribe.
    /// </summary>
    public void Dispose(){
        RemoveEventListener();
    }

    /// <summary>
    /// Every mode switch also clears the selection, which reports a change for cells that were
    /// checked.
    /// </summary>
    void OnSetEquipEditMode(CoreEvent<bool> arg){
        Edit(arg.Data);
        Check(false);
    }
    
    public void Delete(){
        _obj.DestroyImmediateObj();
    }

    /// <summary>
    /// Black marks a cell that cannot be selected in edit mode.
    /// </summary>
    void Disable(){
        SetColor(Color.black);
    }
    void Enable(){
        SetColor(Color.white);
    }
    /// <summary>
    /// Tints the icon, quality frame, edit box and equipped flag; the grade label keeps its color.
    /// </summary>
    void SetColor(Color color){
        if (_icon) {
            _icon.color = color;
        }
        if (_qua) {
            _qua.color = color;
        }
        if (_edit) {
            _edit.color = color;
        }
        if (_flagInAvatar) {
            _flagInAvatar.color = color;
        }
    }
}
