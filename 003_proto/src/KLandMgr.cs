/*
 * Drives one clickable tile of a 768×768 kingdom grid. Set_State stores which building covers it,
 * and clicks on it open a touch panel describing the tile. It also colours the tile red or green
 * while a castle move is being placed, and cycles a set of flag objects one at a time on a shared
 * tick event. It owns at most one fire effect and one buff effect of each kind, all parented under
 * this transform. Get_Land_Move_State and Set_To_Mormal_State toggle a flag that makes OnMouseUp
 * ignore clicks, so they must be called as a pair around a move preview.
 */
using UnityEngine;

public class KLandMgr : UnityEngine.MonoBehaviour
{
/// <summary>
/// Buff slots filled by LoadBuff with types 1, 2 and 3; LoadBuff refuses a second instance while a
/// slot is non-null.
/// </summary>
private UnityEngine.Transform _mGainBuffEffect;
private UnityEngine.Transform _mDeBuffEffect;
private UnityEngine.Transform _mProtectEffect;


public UnityEngine.Transform m_Monster;
public UnityEngine.Transform m_RelicBuild;
public UnityEngine.Transform m_AllianceBuild;
public UnityEngine.Transform m_MagicNetBuild;

public IMapUiSet m_UI_GO;

public int m_marchid;
/// <summary>
/// Building state from Set_State; values 1 to 4 make clicks resolve to the building at _buildPos
/// rather than this tile, and 0 or below means no building.
/// </summary>
public int land_State;
/// <summary>
/// Saved by UpdateResourceInfo and consumed once by Reflesh_Res, which nulls it afterwards.
/// </summary>
private proto.new_message.ResourceInfo _mResInfo;
private UnityEngine.Vector3 _mouseDownPos;

/// <summary>
/// True between Get_Land_Move_State and Set_To_Mormal_State; while set, OnMouseUp ignores taps.
/// </summary>
private bool _moveCaslteState;

private UnityEngine.Transform _mFireEffect;

/// <summary>
/// Center grid of the building covering this tile, or (0,0) when Set_State received a state of 0 or
/// below.
/// </summary>
private Vctor2 _buildPos = new Vctor2(0,0);
/// <summary>
/// Index into _flagList of the flag currently shown, or -1 when none has been shown since the last
/// ClearFlag.
/// </summary>
private int _pre = -1;

private readonly System.Collections.Generic.List<UnityEngine.GameObject> _flagList = 
new System.Collections.Generic.List<UnityEngine.GameObject>();

/// <summary>
/// Tick count since the last ClearFlag; OnFlagTick takes it modulo the list size to pick the next
/// flag.
/// </summary>
private int _counter;

public KLandMgr ()
{
}

/// <summary>
/// Empties the list and unsubscribes in one step, so OnFlagTick never runs against an empty list,
/// where its modulo would divide by zero. Resetting _pre stops the next cycle from hiding an index
/// of the old list.
/// </summary>
public void ClearFlag ()
{
    this._flagList.Clear();
    this._counter = 0;
    this._pre = -1;
    EventSysteam.OnFlagTick -= OnFlagTick;
}

/// <summary>
/// Flags are deduplicated by GameObject name, not by reference, so a second object with the same
/// name is silently ignored.
/// </summary>
public void AddFlag (UnityEngine.GameObject flag)
{
    if(this._flagList.FindIndex((UnityEngine.GameObject item) => {
        return item.name == flag.name;
    }) > -1) {
        return;
    }
    this._flagList.Add(flag);
}

/// <summary>
/// Subscribes only when at least one flag is present, so OnFlagTick's modulo always has a non-zero
/// divisor.
/// </summary>
public void Tick ()
{
    if(this._flagList.Count > 0) {
        EventSysteam.OnFlagTick += OnFlagTick;
    }
}

public void UpdateResourceInfo (proto.new_message.ResourceInfo info)
{
    this._mResInfo = info;
}

/// <summary>
/// Hides the previous flag and shows the next in round-robin order; with three flags, successive
/// ticks show indices 0, 1, 2, 0, …
/// </summary>
private void OnFlagTick ()
{
    if(this._pre != -1) {
        this._flagList[this._pre].SetActive(false);
    }
    this._pre = this._counter % this._flagList.Count;
    this._flagList[this._pre].SetActive(true);
    this._counter++;
}


/// <summary>
/// Any existing fire is destroyed first, so the tile holds at most one fire. A positive delayTime
/// schedules removal after that many seconds through Unity's string-based Invoke, which only works
/// while the method keeps the exact name Destory_Fire.
/// </summary>
public void Add_Fire_Effect (UnityEngine.Transform go, int delayTime = 0)
{
    Destory_Fire();
    this._mFireEffect = go;
    if (delayTime > 0)
    {
        Invoke("Destory_Fire", delayTime);

    }
}

/// <summary>
/// Cancels the pending timed removal before destroying, so a later Invoke cannot fire against a
/// newer effect set by Add_Fire_Effect.
/// </summary>
public void Delete_Fire_Now ()
{
    if (this._mFireEffect == null) {
        return;
    }
    this.CancelInvoke("Destory_Fire");
    Destory_Fire();
}

private void Destory_Fire ()
{
    if(this._mFireEffect != null) {
        this._mFireEffect.DestroyObj();
    }
    this._mFireEffect = null;
}

/// <summary>
/// A state of 0 or below forgets the building center and passes true to Planet_DeleteTree. A
/// positive state records centerPos so OnGetLandInfo can redirect clicks to the building's center
/// grid.
/// </summary>
public void Set_State (int x, int y, int state, Vctor2 centerPos)
{
    this.land_State = state;
    if (state <= 0)
    {
        _buildPos = new Vctor2(0, 0);
        KindomSceneMgr.Instance.Planet_DeleteTree(new Vctor2(x, y), true, false);
        return;
    }else
    {
        _buildPos = centerPos;
        KindomSceneMgr.Instance.Planet_DeleteTree(new Vctor2(x, y), false, false);
    }
}



/// <summary>
/// Also enters move-preview mode, so taps are ignored until Set_To_Mormal_State runs. Checks run in
/// order and the first failure paints the tile red and returns false. A tile that passes every
/// check is painted green. During a mass move the tile must lie within m_Mass_Need_Target of the
/// league castle.
/// </summary>
public bool Get_Land_Move_State (Vctor2 vec)
{
    this._moveCaslteState = true;
    if (vec.x < 0 || vec.y < 0 || vec.x > 767 || vec.y > 767)
    {
        base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
        return false;
    }else if(KindomSceneMgr.Instance.m_State_Move_Mass == 1 && DataMgr.Instance.LeagueData.UserLeagueInfo != null){
        int distance = Vctor2.Distance(vec, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos);
        if (distance > KindomSceneMgr.Instance.m_Mass_Need_Target)
        {
            base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
            return false;
        }
        
    }if (land_State == 1 || DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
    {
        base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
        return false;
    }else if (land_State == 2 || DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
    {
        base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
        return false;
    }
    else if (land_State == 3 || DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
    {
        base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
        return false;
    }
    else if (land_State == 4 || DataMgr.Instance.LandBuildingInfo.ContainsKey(vec))
    {
        base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
        return false;
    }else if (HasWorldBossRoundX(DataMgr.Instance.BossDistanceLimit, vec))
    {
        base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
        return false;
    }
	else if (KindomSceneMgr.Instance.JugeMarchStay(vec))
    {
        base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
        return false;
    }
    else
    {
        // Grids are grouped into 32×32 blocks whose terrain lives in per-block config tables. Grid
        // (70,40) reads table map_<type of block (2,1)>, row 9, column x7, and a negative value
        // marks impassable terrain.
        Vctor2 index = new Vctor2(vec.x / 32, vec.y / 32);
        int landType = int.Parse(ConfigMgr.Instance.getValue((vec.y % 0x20) + 1, "x" + ((vec.x % 0x20) + 1), "map_" + KindomSceneMgr.Instance.m_contType[index]));
        if (landType < 0)
        {
            base.renderer.materials = KindomSceneMgr.Instance.mMeshLandRed.renderer.materials;
            return false;
        }
        base.renderer.materials = KindomSceneMgr.Instance.mMeshLandGreen.renderer.materials;
    }
    return true;
}

    /// <summary>
    /// Returns false when no world boss state has been received. Otherwise it reports whether vec
    /// is strictly closer than x to the boss grid; with limit 5, a distance of 4 blocks placement
    /// and 5 does not.
    /// </summary>
    bool HasWorldBossRoundX(int x, Vctor2 vec)
    {
        if (TickMgr.Instance && TickMgr.Instance.WorldBossStateResponse == null)
        {
            return false;
        }
        int px = TickMgr.Instance.WorldBossStateResponse.gridX;
        int py = TickMgr.Instance.WorldBossStateResponse.gridY;
        int dix = Vctor2.Distance(vec, new Vctor2(px, py));
        return dix < x;
    }

    /// <summary>
    /// Leaves move-preview mode and restores the normal material; grids outside 0..767 use the
    /// alternate mMeshLand1 look.
    /// </summary>
    public void Set_To_Mormal_State (Vctor2 vec)
{
    _moveCaslteState = false;
    if (vec.x < 0 || vec.y < 0 || vec.x > 767 || vec.y > 767)
    {
        this.renderer.materials = KindomSceneMgr.Instance.mMeshLand1.renderer.materials;
    }else{
        this.renderer.materials = KindomSceneMgr.Instance.mMeshLand.renderer.materials;
    }
    
}

/// <summary>
/// Every call also runs ClearFlag, so destroying any target, including a buff via DestroyBuff,
/// stops the flag cycling too.
/// </summary>
public void Destory_Target (UnityEngine.Transform tar)
{
    ClearFlag();
    if (tar != null)
    {
        tar.DestroyObj();
    }
}

/// <summary>
/// Removes every effect and object attached to this tile. The protect effect, relic and magic-net
/// objects are destroyed directly, so they do not trigger ClearFlag.
/// </summary>
public void Destory_All ()
{
    Destory_Fire();
    Destory_Target(_mGainBuffEffect);
    Destory_Target(_mDeBuffEffect);

    Destory_Target(m_Monster);
    Destory_Target(m_AllianceBuild);
    if(m_UI_GO != null){

        Destory_Target(m_UI_GO.Go);
    }

    if (_mProtectEffect)
    {
        _mProtectEffect.DestroyObj();
    }
    if (m_RelicBuild)
    {
        m_RelicBuild.DestroyObj();
    }
    if (m_MagicNetBuild)
    {
        m_MagicNetBuild.DestroyObj();
    }
}

/// <summary>
/// Rebuilds the tile from the info saved by UpdateResourceInfo; that grid must be present in
/// LandBuildingInfo or the dictionary indexer throws. Because the info is cleared afterwards, a
/// second call without a new update only logs an error.
/// </summary>
public void Reflesh_Res ()
{
    this.Destory_All();
    if (this._mResInfo != null)
    {
        S2C.ProtoKingdomMgr.Set_ResourceInfo(this._mResInfo);
        KindomSceneMgr.Instance.Set_Kingdom_Res(this._mResInfo.gridX, this._mResInfo.gridY, DataMgr.Instance.LandBuildingInfo[new Vctor2(this._mResInfo.gridX, this._mResInfo.gridY)], true);
        this._mResInfo = null;
    }else{
        Log.E("没有收到需要刷新的资源信息");
    }
}

/// <summary>
/// The castle and resource helpers below forward to the UI object only when it is of the matching
/// type and otherwise do nothing.
/// </summary>
public void SetCastleSpriteTag (bool show)
{
    if(this.m_UI_GO == null){
        return;
    }
    Castle_UI_Go castle = this.m_UI_GO as Castle_UI_Go;
    if(castle != null){
        castle.SetSpriteTag(show);
    }
}

public void Set_Castle_disEnable ()
{
    if(this.m_UI_GO == null){
        return;
    }
    Castle_UI_Go castle = this.m_UI_GO as Castle_UI_Go;
    if(castle != null){
        castle.Set_Castle_disEnable();
    }
}

/// <summary>
/// m_marchid is reset even when there is no UI object to update.
/// </summary>
public void Remove_Res_Tag ()
{
    this.m_marchid = 0;
    if(this.m_UI_GO == null){
        return;
    }
    Resource_UI_Go res = this.m_UI_GO as Resource_UI_Go;
    if(res != null){
        res.Remove_Res_Tag();
    }
}

public void Set_Resource_Tag (int userid, int leagueid)
{
    if(this.m_UI_GO == null){
        return;
    }
    Resource_UI_Go res = this.m_UI_GO as Resource_UI_Go;
    if(res != null){
        res.Set_Resource_Tag(userid,leagueid);
    }
}

public void Show_Magic_Buff_OnGrid (Vctor2 vec1, int id)
{
    if(this.m_UI_GO == null){
        return;
    }
    Castle_UI_Go castle = this.m_UI_GO as Castle_UI_Go;
    if(castle != null){
        castle.Show_Magic_Buff_OnGrid(vec1,id);
    }
}

/// <summary>
/// Types other than 1, 2 and 3 are ignored; nulling the slot lets LoadBuff create that buff again.
/// </summary>
public void DestroyBuff (int buffType)
{
    switch (buffType)
    {
    case 1:
        Destory_Target(_mGainBuffEffect);
        _mGainBuffEffect = null;
        break;
    case 2:
        Destory_Target(_mDeBuffEffect);
        _mDeBuffEffect = null;
        break;
    case 3:
        Destory_Target(_mProtectEffect);
        _mProtectEffect = null;
        break;
    }
}

/// <summary>
/// At most one instance per buff type; the protect effect is also skipped while a guide drama is
/// playing.
/// </summary>
public void LoadBuff (int buffType)
{
    if (buffType == 1)
    {
        if(_mGainBuffEffect != null){
            return;
        }
        var gbTran = KindomSceneMgr.Instance.InstantiateBuff(buffType);
        this._mGainBuffEffect = gbTran;
        UIUsefulTool.SetGridChild(gbTran, transform);
    }
    else if(buffType == 2)
    {
        if(_mDeBuffEffect != null){
            return;
        }
        var dbTran = KindomSceneMgr.Instance.InstantiateBuff(buffType);
        this._mDeBuffEffect = dbTran;
        UIUsefulTool.SetGridChild(dbTran, transform);
        // A high render queue keeps the debuff effect drawn after ordinary geometry.
        dbTran.transform.SetMaterialRenderQueue(4500);
    }
    else if (buffType == 3)
    {
        if (_mProtectEffect != null || GuideDramaMgr.IsGuideDramaing)
        {
            return;
        }
        var dbTran = KindomSceneMgr.Instance.InstantiateBuff(buffType);
        this._mProtectEffect = dbTran;
        UIUsefulTool.SetGridChild(dbTran, transform);
    }
    
}

/// <summary>
/// Saved so OnMouseUp can distinguish a tap from a drag.
/// </summary>
protected void OnMouseDown ()
{
    _mouseDownPos = Input.mousePosition;
}

/// <summary>
/// Resolves a tap only: drags beyond UIMgr's TouchOffset, guides, a shut-down camera and move
/// preview all return early. An open touch panel is closed instead of opening a new one. Otherwise
/// the pointer must be over empty scene, with no UI widget hovered, before the tap is handled as a
/// castle move, skill targeting, or a land-info request, in that priority.
/// </summary>
protected void OnMouseUp ()
{
    if (GuideMgr.Instance.IsGuideing)
    {
        return;
    }
    KindomSceneMgr.Instance.HideLandGrid();
    if (KindomSceneMgr.Instance.isCamerashutdown || (Vector3.Distance(Input.mousePosition, _mouseDownPos) > UIMgr.Instance.TouchOffset))
    {
        return;
    }
    if (this._moveCaslteState)
    {
        return;
    }
    if (UIMgr.Instance.isTouchPanelOpen)
    {
        UIMgr.Instance.CloseUITouchPanel();
        KindomSceneMgr.Instance.OffLandTwinkle();
    }
    else if ((UICamera.hoveredObject == UICamera.mainCamera.gameObject) && !GameMgr.Instance.UICamera_is_changing)
    {
        if (!this._moveCaslteState && (KindomSceneMgr.Instance.Move_Castle_Model > 0))
        {
            UIMgr.Instance.Close(EUIPage.UI_TouchPanel_Moved);
        }
        else if (KindomSceneMgr.Instance.mScene_effect["ShiFaQuYuY"].gameObject.activeSelf)
        {
            if(UIMgr.Instance.GetPage(EUIPage.UI_MagicPlay) != null)
            {
                EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(EventID.UPDATE_MAGICPLAY_SELECT, true));
                return;
            }
            KindomSceneMgr.Instance.Set_SkillCasting_distance_State();
        }
        else
        {
            OnGetLandInfo();
        }
    }
}

/// <summary>
/// Returns false without opening anything when the grid is out of range, its block type is unknown,
/// or the scene lacks the grid. Otherwise it opens the touch panel and returns true.
/// </summary>
public bool OnGetLandInfo (string guideBtn = "")
{
    // The coordinates come from the GameObject name: the first four characters are skipped, and
    // the rest is split at the last underscore. A name ending in 12_34 yields x=12, y=34.
    int x = int.Parse(base.name.Substring(4, base.name.LastIndexOf('_') - 4));
    int y = int.Parse(base.name.Substring(base.name.LastIndexOf('_') + 1));

    Log.DTag("kland", "点击了地格:({0},{1})", new object[] { x, y });

    if (x < 0 || y < 0 || x > 767 || y > 767)
    {
        Log.DTag("kland", "点击的地格超出了1024d的范围");
        return false; // 返回--超出范围
    }

    Vctor2 index = new Vctor2(x / 32, y / 32);
    Log.DTag("kland", "地块坐标:({0},{1})", new object[] { index.x, index.y });

    if (!KindomSceneMgr.Instance.m_contType.ContainsKey(index))
    {
        Log.ETag("kland", "地块信息丢失,({0},{1})", new object[] { index.x, index.y });
        return false; // 返回--丢失地块
    }

    if (!KindomSceneMgr.Instance.ContainsPoint(new Vctor2(x, y)))
    {
        Log.ETag("kland", "地格信息丢失,({0},{1}),点击地格无效", new object[] { x, y });
        return false; // 返回--丢失地格信息
    }

    PointInfo info = new PointInfo();

    int rowId = y % 32 + 1;
    string leaf = string.Format("x{0}", (x % 0x20) + 1);
    string tableName = string.Format("map_{0}", KindomSceneMgr.Instance.m_contType[index]);
    // The config lookup below mirrors Get_Land_Move_State: grid (70,40) reads row 9, field x7 of
    // the block's table.
    string config_value = ConfigMgr.Instance.getValue(rowId, leaf, tableName);

    int land_type = 0;

    // A missing config value is logged and treated as type 0, which falls through to the building
    // checks instead of throwing as int.Parse would.
    if (!string.IsNullOrEmpty(config_value))
    {
        land_type = int.Parse(config_value);
    }
    else
    {
        Log.ETag("config", "cannot found type in table:{0} id:{1} field:{2}",
            tableName, rowId, leaf);
    }

    Log.DTag("kland", "配置表{0}中地格的类型为:{1}", new object[] { tableName, land_type });

    if (land_type < 0)
    {
        Log.DTag("kland", "点击的是地形地块(山水)");
        info.userName = I18N.T(string.Format("MapLandType_{0}", land_type));
        info.Ptype = PointType.type_terrain;
        info.kingid = DataMgr.CKingID;

        info.GridPos = new Vctor2(x, y);
        info.obj = base.gameObject;
    }
    else
    {
        Log.DTag("kland", "点击的非地形地块(山水)");

        // From here index means the grid itself, not its 32×32 block.
        index = new Vctor2(x, y);
        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(index))
        {
            Log.DTag("kland", "点击的是建筑物、资源点或者怪物");

            KindomSceneMgr.Instance.MoveLandLightToPos(base.transform.localPosition);
            info.Copy_Info(DataMgr.Instance.LandBuildingInfo[index]);
            info.kingid = DataMgr.CKingID;

            // 地格，格式考核 3_21 345_45 777_666
            info.GridPos = new Vctor2(x, y);
            info.obj = base.gameObject;
        }
        else if ((land_State == 1) && (DataMgr.Instance.LandBuildingInfo.ContainsKey(_buildPos)))
        {
            Log.DTag("kland", "点击的是联盟城堡");

            info.Copy_Info(DataMgr.Instance.LandBuildingInfo[_buildPos]);
            info.kingid = DataMgr.CKingID;

            // 地格，格式考核 3_21 345_45 777_666
            info.GridPos = _buildPos;
            
            info.obj = KindomSceneMgr.Instance.m_Kland_Dic[_buildPos].gameObject;

            KindomSceneMgr.Instance.MoveLandLightToPos(info.obj.transform.localPosition);
        }
        else if ((land_State == 2) && (DataMgr.Instance.LandBuildingInfo.ContainsKey(_buildPos)))
        {
            Log.DTag("kland", "点击的是王国圣地");

            info.Copy_Info(DataMgr.Instance.LandBuildingInfo[_buildPos]);
            info.kingid = DataMgr.CKingID;

            // 地格，格式考核 3_21 345_45 777_666
            info.GridPos = _buildPos;
            
            info.obj = KindomSceneMgr.Instance.m_Kland_Dic[_buildPos].gameObject;

            KindomSceneMgr.Instance.MoveLandLightToPos(info.obj.transform.localPosition);
        }
        else if ((land_State == 3) && (DataMgr.Instance.LandBuildingInfo.ContainsKey(_buildPos)))
        {
            Log.DTag("kland", "点击的是秩序之塔");

            info.Copy_Info(DataMgr.Instance.LandBuildingInfo[_buildPos]);
            info.kingid = DataMgr.CKingID;

            // 地格，格式考核 3_21 345_45 777_666
            info.GridPos = _buildPos;
            
            info.obj = KindomSceneMgr.Instance.m_Kland_Dic[_buildPos].gameObject;

            KindomSceneMgr.Instance.MoveLandLightToPos(info.obj.transform.localPosition);
        }
        else if ((land_State == 4) && (DataMgr.Instance.LandBuildingInfo.ContainsKey(_buildPos)))
        {
            Log.DTag("kland", "点击的是封印祭坛");

            info.Copy_Info(DataMgr.Instance.LandBuildingInfo[_buildPos]);
            info.kingid = DataMgr.CKingID;

            // 地格，格式考核 3_21 345_45 777_666
            info.GridPos = _buildPos;
            
            info.obj = KindomSceneMgr.Instance.m_Kland_Dic[_buildPos].gameObject;

            KindomSceneMgr.Instance.MoveLandLightToPos(info.obj.transform.localPosition);
        }
        else
        {
            Log.DTag("kland", "点击的是其他类型:{0}", land_type);

            KindomSceneMgr.Instance.MoveLandLightToPos(base.transform.localPosition);
            
            // Any non-terrain, unoccupied tile is shown under the type 0 name regardless of its
            // configured value.
            land_type = 0;
            info.userName = I18N.T(string.Format("MapLandType_{0}", land_type));
            info.Ptype = PointType.type_none;
            info.kingid = DataMgr.CKingID;

            // 地格，格式考核 3_21 345_45 777_666
            info.GridPos = new Vctor2(x, y);
            info.obj = base.gameObject;
        }
    }
    if (!string.IsNullOrEmpty(guideBtn))
    {
        info.GuideBtn = guideBtn;
    }
    UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, info);
    WordPop(info);
    
    return true;
}

/// <summary>
/// Each point type shows its popup at most once per device, keyed by the type's name in
/// PlayerPrefs. The key is written for every type, so a type without a popup case is also marked
/// after its first tap.
/// </summary>
private void WordPop (PointInfo landInfo)
{
    if(PlayerPrefs.HasKey(landInfo.Ptype.ToString())){
        return;
    }
    
    switch (landInfo.Ptype)
    {
        case PointType.type_monster:
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Word_Pop, new WordPopInfo{
                LandInfo = landInfo,
                PopType = WordPopType.AttackMonster
            });
            break;
        case PointType.type_tribecastle:
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Word_Pop, new WordPopInfo{
                LandInfo = landInfo,
                PopType = WordPopType.AttackBarbare
            });
            break;
        case PointType.type_resourcepoint:
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Word_Pop, new WordPopInfo{
                LandInfo = landInfo
            });
            break;
    }

    PlayerPrefs.SetInt(landInfo.Ptype.ToString(), 1);
}

/// <summary>
/// Starts with no debuff recorded, so the first LoadBuff(2) creates one.
/// </summary>
protected void Awake ()
{
    _mDeBuffEffect = null;
}
}
