/*
 * Runs the world-map view: a 5×5 grid of background tiles around a grid cell, plus kingdom labels
 * inside a window around the camera. Enter_WorldMap loads the tile prefab if needed. Init_WordMap
 * then opens the UI, loads the exterior-age table, builds the grid at cell (0,0) and requests
 * kingdom info. As the view moves, UpdateMapPoint and Goto_World_Target recycle tiles instead of
 * creating them. Update_Camera_Pos adds labels for kingdoms in range and removes the others.
 * Labels appear only for ids in the public Dic_kindom_info. Both close paths call Clear_Data,
 * which destroys tiles and labels and empties the caches.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WorldSceneMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, just before the GameObject is deactivated, so Instance is null until
    /// Start has run.
    /// </summary>
    static WorldSceneMgr m_Instance;
    public bool m_World_Map_State = false;

    Transform m_Worldmap_Item;
    WBuild_UI_Go m_WBuild_info;
    Transform m_UI_Root;

    /// <summary>
    /// Half-sizes of the label window in world units: x ±2 and y ±3 around the camera.
    /// </summary>
    private const float screen_width = 2;
    private const float screen_height = 3;
    /// <summary>
    /// Grid cell (x, y) sits at world (x*2, 0, y*2).
    /// </summary>
    private const float Map_Scale = 2f;


    /// <summary>
    /// Maps each grid cell to the tile currently placed there.
    /// </summary>
    Dictionary<Vctor2, WorldMapItemInfo> Dic_WorldMap = new Dictionary<Vctor2, WorldMapItemInfo>();

    /// <summary>
    /// Maps each label's world position to its label object.
    /// </summary>
    Dictionary<Vector2, Transform> Dic_WorldBuild = new Dictionary<Vector2, Transform>();
    List<Vector2> List_Need_Deleted = new List<Vector2>();


    //摄像机的旧坐标
    float camera_oldx = 10000;
    /// <summary>
    /// Together with camera_oldx, 10000 means no camera position has been recorded yet.
    /// Update_Camera_Pos tests only camera_oldx, and Clear_Data resets neither field.
    /// </summary>
    float camera_oldy = 10000;

    public static WorldSceneMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }

    void Start()
    {
        m_Instance = this;
        gameObject.SetActive(false);
    }

    public void Enter_WorldMap()
    {
        SceneMgr.Instance.Thumbnail_WorldMap_Scene = true;
        // Reuses the thumbnail manager's prefab when it has one. Otherwise the prefab is loaded
        // from the asset bundle, and initialization waits for onLoadRes.
        if (ThumbnailMgr.Instance.MWorldMapItem == null)
        {
            LoadAssets();
        }
        else
        {
            Init_WordMap();
        }
    }

    void LoadAssets()
    {
        AssetsMgr.Instance.GetAsset(onLoadRes, "ThumbnailPrefab.ab", "WorldMapItem");
    }

    void onLoadRes(List<GameObject> gos)
    {
        // An empty result returns without calling Init_WordMap, so the world map is not opened.
        if (gos.Count < 1)
        {
            return;
        }
        m_Worldmap_Item = gos[0].transform;
        Init_WordMap();
    }


    void Init_WordMap()
    {
        m_World_Map_State = true;
        UIMgr.Instance.Open(EUIPage.UI_WorldMap);

        // Falls back to the thumbnail manager's prefab when this object has not loaded one.
        if (m_Worldmap_Item == null)
        {
            m_Worldmap_Item = ThumbnailMgr.Instance.MWorldMapItem;
        }

        // The exterior table is read once. Clear_Data leaves it in place, so later openings reuse
        // it.
        if (Dic_Table_State.Count == 0)
        {
            Dic_Table_State = ConfigMgr.Instance.getTable("country_exterior");
        }
        CameraWorldMap.Instance.Reset_Camera();
        gameObject.SetActive(true);
        // Builds the 25 tiles for cells −2..2 on both axes.
        Init_World_Map(0, 0);
        C2S.ProtoKingdomMgr.Get_Kindom_Info_Request();
    }
    public void Show_World_Build()
    {
        if (!m_World_Map_State)
        {
            return;
        }
        Vector2 pos = Get_Self_Kingdom_Pos();
        // The kingdom position is in world units. Dividing by Map_Scale and truncating gives its
        // grid cell, so (7.5, 3.2) becomes cell (3, 1).
        Goto_World_Target((int)(pos.x / 2), (int)(pos.y / 2));
        Show_Kinddom_Build(pos.x, pos.y);
        CameraWorldMap.Instance.Set_Pos_Smooth(pos.x, pos.y);
    }


    //返回个人城池
    public void Close_WorldMap()
    {

        // Does the same teardown as CloseWorldMap, then reopens the kingdom scene, moves to (384,
        // 384) in the kingdom held in DataMgr.CKingID, and restores the kingdom UI pages.
        m_World_Map_State = false;
        CameraWorldMap.Instance.Reset_Pos();
        CameraWorldMap.Instance.gameObject.SetActive(false);
        gameObject.SetActive(false);

        Clear_Data();
        ThumbnailMgr.Instance.Clear_Thumbnail_Go();
        ThumbnailMgr.Instance.Show_Area_Info(false);
        KindomSceneMgr.Instance.Open_KingDom_Scene();

        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, new Vctor2(384, 384));
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        UIMgr.Instance.Show(EUIPage.UI_Kingdom);
        UIMgr.Instance.Show(EUIPage.UI_Over_View);
    }

    /// <summary>
    /// 返回缩略图
    /// </summary>
    public void Back_To_Thumbnail()
    {
        // Tears down the world map first. It then shows an already-built thumbnail, or builds one.
        CloseWorldMap();
        if (ThumbnailMgr.Instance.ThumbnailInited)
        {
            ThumbnailMgr.Instance.gameObject.SetActive(true);
            ThumbnailMgr.Instance.Show_UI_And_Camera();
        }
        else
        {
            // When the player has a league and is viewing their own kingdom, league coordinates
            // are requested instead of opening the thumbnail directly.
            if (DataMgr.Instance.LeagueData.SelfLeagueID != 0 && DataMgr.CKingID == DataMgr.Instance.UserData.KingId)
            {
                C2S.ProtoKingdomMgr.league_coord_request(DataMgr.Instance.LeagueData.SelfLeagueID);
            }
            else
            {
                ThumbnailMgr.Instance.GoTo_Thumbnail();
            }
        } 
    }


    public void CloseWorldMap()
    {
        m_World_Map_State = false;
        CameraWorldMap.Instance.Reset_Pos();
        CameraWorldMap.Instance.gameObject.SetActive(false);
        gameObject.SetActive(false);
        Clear_Data();
    }

   
    //初始化背景坐标
    void Init_World_Map(int _x,int _y)
    {
        // Clears the dictionary and adds a new tile for each of the 5×5 cells around (_x, _y). For
        // (0, 0) that is x and y from −2 to 2.
        Dic_WorldMap.Clear();
        int m = 0, n = 0;
        for (int i = -2; i < 3; i++)
        {
            for (int j = -2; j < 3; j++)
            {
                m = _x + i;
                n = _y + j;
                Add_Map_Item(m, n);
            }
        }
    }

    void Goto_World_Target(int _x, int _y)
    {
         // All tiles are first marked free. Each cell of the new 5×5 window then either keeps the
         // tile it already has, or takes a free tile through changeContPosition.
         foreach (KeyValuePair<Vctor2, WorldMapItemInfo> kvp in Dic_WorldMap)
           {
               kvp.Value.isUsed = false;
           }
        int m = 0, n = 0;
        for (int i = -2; i < 3; i++)
        {
            for (int j = -2; j < 3; j++)
            {
                m = _x + i;
                n = _y + j;
                Vctor2 temp = new Vctor2(m, n);
                if (Dic_WorldMap.ContainsKey(temp))
                {
                    Dic_WorldMap[temp].isUsed = true;
                }
                else
                {
                    // If no tile is free, this yields (1000, 1000). changeContPosition finds no
                    // tile at that key and creates a new one.
                    Vctor2 vec = Get_Unused_Map();
                    changeContPosition(m, n, vec.x, vec.y);
                }
            }
        }
     

    }

    //初始化一个背景
    void Add_Map_Item(int m, int n)
    {
        // Creates a tile, parents it under this transform at the cell's position with a fixed
        // rotation, and names it "m_n". Add throws if the cell already has a tile, so callers add
        // only missing cells.
        Transform temEnter = UnityEngineExtends.InstantiateObj(m_Worldmap_Item);
        temEnter.SetGridChild(transform, 1, Get_Map_Position(m, n),Quaternion.Euler(-90, -180, 0),true); 
        temEnter.name = string.Format("{0}_{1}", m, n);

        Vctor2  temp_vctor=new Vctor2(m,n);
        WorldMapItemInfo _temItemt = new WorldMapItemInfo();
        _temItemt.map_item = temEnter;
        _temItemt.isUsed = true;

        Dic_WorldMap.Add(temp_vctor, _temItemt);
    }

    //x代表横坐标   y代表纵坐标
    public void UpdateMapPoint(int newarearX, int newarearY, int oldarearX, int oldarearY)
    {
        // The X shift is made with the old row and the Y shift with the new column. A diagonal
        // step is therefore applied as two single-axis moves.
        if (newarearX != oldarearX)
        {
            Move_map_X(newarearX, oldarearY, oldarearX, oldarearY);
        }

        if (newarearY != oldarearY)
        {
            Move_map_Y(newarearX, newarearY, oldarearX, oldarearY);
        }
    }

    void Move_map_X(int newarearX, int newarearY, int oldarearX, int oldarearY)
    {
        // A one-cell step is doubled to reach the window edge. From column 3 to 4, change is 2:
        // column 6 enters and column 1 leaves. Those are the edges of windows 2..6 and 1..5.
        // Larger steps only log an error and keep the raw difference.
        int change = newarearX - oldarearX;
        if (Mathf.Abs(change) == 1)
        {
            change = change * 2;
        }
        else
        {
            Log.E("坐标错误，一次性移动了2格以上");
        }
        int newcontPosX = 0, newcontPosY = 0;
        int oldCotPosX = 0, oldCotPosY = 0;
        for (int j = -2; j < 3; j++)
        {
            newcontPosX = newarearX + change;
            newcontPosY = newarearY + j;


            // Rows are paired in reverse, but every row of the leaving column still moves to a row
            // of the entering column.
            oldCotPosX = oldarearX - change;
            oldCotPosY = oldarearY - j;

            changeContPosition(newcontPosX, newcontPosY, oldCotPosX, oldCotPosY);
        }
    }

    void Move_map_Y(int newarearX, int newarearY, int oldarearX, int oldarearY)
    {
        // From row 3 to 2, change is −2: row 0 enters and row 5 leaves, the edges of windows 0..4
        // and 1..5.
        int change = newarearY - oldarearY;
        if (Mathf.Abs(change) == 1)
        {
            change = change * 2;
        }
        else
        {
            Log.E("坐标错误，一次性移动了2格以上");
        }
        int newcontPosX = 0, newcontPosY = 0;
        int oldCotPosX = 0, oldCotPosY = 0;
        for (int j = -2; j < 3; j++)
        {
            newcontPosX = newarearX + j;
            newcontPosY = newarearY + change;


            // The old tiles are looked up in the new column, because the X shift has already moved
            // them there.
            oldCotPosX = newarearX - j;
            oldCotPosY = oldarearY - change;

            changeContPosition(newcontPosX, newcontPosY, oldCotPosX, oldCotPosY);
        }
    }

    void changeContPosition(int new_positionX, int new_positionY, int old_positionX, int old_positionY)
    {
        Vctor2 old_vec = new Vctor2(old_positionX, old_positionY);
        Vctor2 new_vec = new Vctor2(new_positionX, new_positionY);
        // If the target cell already has a tile, nothing happens. Otherwise the tile at the old
        // cell is renamed, moved and re-keyed, or a new tile is created when the old cell is
        // empty.
        if (!Dic_WorldMap.ContainsKey(new_vec))
        {
            if (Dic_WorldMap.ContainsKey(old_vec))
            {
                WorldMapItemInfo temp = Dic_WorldMap[old_vec];
                temp.isUsed = true;
                temp.map_item.name = string.Format("{0}_{1}", new_positionX, new_positionY);
                temp.map_item.transform.localPosition = Get_Map_Position(new_positionX, new_positionY);
                Dic_WorldMap.Remove(old_vec);
                Dic_WorldMap.Add(new_vec, temp);

            }
            else
            {
                Add_Map_Item(new_positionX, new_positionY);
            }
        }
    }







    /// <summary>
    /// 更新摄像机所在的位置
    /// </summary>
    public void Update_Camera_Pos(float _newx, float _newy)
    {
        // The first call only records the position. Later calls refresh labels when either axis
        // moves at least 0.2. After (1.0, 1.0), a move to (1.1, 1.15) does nothing, and a move to
        // (1.25, 1.0) refreshes.
        if (camera_oldx == 10000)
        {
            camera_oldx = _newx;
            camera_oldy = _newy;
        }
        else
        {
            if (Mathf.Abs(camera_oldx - _newx) >= 0.2f || Mathf.Abs(camera_oldy - _newy) >= 0.2f)
            {
                Show_Kinddom_Build(_newx, _newy);
                camera_oldx = _newx;
                camera_oldy = _newy;
                Remove_NotUesd_Build();      
            }
        }
    }



    //显示世界王国Lable
    public void Show_Kinddom_Build(float x, float y)
    {
        // The country table is read lazily. Clear_Data empties it, so it is read again on the next
        // open.
        if (Dic_Table.Count <= 0)
        {
            Read_Table_country_list();
        }
        Get_To_Be_Show_Id(x, y);

        if (m_WBuild_info == null)
        {
            Init_Wbuild_UI_Info();
        }

        if (m_UI_Root == null)
        {
            m_UI_Root = UIMgr.Instance.SceneTagRoot.Find("WorldMapLabel");
        }

        // Only positions without a label are created here. Stale labels are removed by
        // Remove_NotUesd_Build.
        foreach (KeyValuePair<int, Vector2> kvp in Dic_Show)
        {
            if (!Dic_WorldBuild.ContainsKey(kvp.Value))
            {
                Init_Kindom_Bild(kvp.Value, kvp.Key);
            }
        }
    }

    public void Remove_NotUesd_Build()
    {
        // Keys are collected first and removed afterwards, because a dictionary cannot be changed
        // while it is being enumerated.
        foreach (KeyValuePair<Vector2, Transform> kvp in Dic_WorldBuild)
        {
            if (!Dic_Show.ContainsValue(kvp.Key))
            {
                List_Need_Deleted.Add(kvp.Key);
            }
        }
        for (int i = 0; i < List_Need_Deleted.Count; i++)
        {
            // Destroyed Unity objects compare equal to null. Such entries are only removed from
            // the dictionary, not destroyed again.
            if (Dic_WorldBuild[List_Need_Deleted[i]] != null)
            {
                UnityEngineExtends.DestroyObj(Dic_WorldBuild[List_Need_Deleted[i]]);
            }
            
            Dic_WorldBuild.Remove(List_Need_Deleted[i]);
        }
        List_Need_Deleted.Clear();
    }

    void Init_Kindom_Bild(Vector2 _vec, int _id)
    {
        // Picks the exterior row that matches the kingdom's age in days, computed from its start
        // time.
        Dictionary<string, string> _dic_state = Get_King_State_Key(Dic_kindom_info[_id].start_time);

        // Fills the one shared template and then clones it, so every label takes the template's
        // values at the moment it is created.
        m_WBuild_info._flagIcon.spriteName = ConfigMgr.Instance.getValue(Dic_kindom_info[_id].language, "icon_2", "language");
        m_WBuild_info._BuildIcon.spriteName = _dic_state["exterior_icon"];

        // State 1 draws the building white and any other state black. Goto_Target_Kingdom also
        // accepts only state 1.
        if (Dic_kindom_info[_id].state == 1)
        {
            m_WBuild_info._BuildIcon.color = Color.white;
        }
        else
        {
            m_WBuild_info._BuildIcon.color = Color.black;
        }

        ShowKindomNmme(Dic_kindom_info[_id]);

        if (!string.IsNullOrEmpty(Dic_kindom_info[_id].king_name))
        {
            m_WBuild_info._Bottom.text = string.Format("{0}:{1}", I18N.T("country_exterior_5"), Dic_kindom_info[_id].king_name);
        }
        else
        {
            m_WBuild_info._Bottom.text = string.Format("{0}:{1}", I18N.T("country_exterior_5"), I18N.T("player_guide_10"));
        }
        Transform m_temp = UnityEngineExtends.InstantiateObj(m_WBuild_info.go);
        m_temp.SetGridChild(m_UI_Root, 1, true);
        // The label is placed at height 1000 above the map point. The point's y becomes world z.
        m_temp.position = new Vector3(_vec.x, 1000, _vec.y);
        m_temp.localRotation = Quaternion.Euler(90, 0, 0);
        m_temp.name = _id.ToString();

        Dic_WorldBuild.Add(_vec, m_temp);
    }

    void ShowKindomNmme(WorldMapKingdomInfo info)
    {
         // The text between [FFD695] and [-] is tinted by the label's color markup. It shows the
         // kingdom id, a '#' and a localized name.
         m_WBuild_info._Top.text = string.Format("[FFD695]{0}#{1}[-]", info._id, I18N.T("King_name_1"));
    }
    Dictionary<Vector2, int> Dic_Table = new Dictionary<Vector2, int>();
    void Read_Table_country_list()
    {
        Dic_Table.Clear();

        foreach (KeyValuePair<string, Dictionary<string, string>> data in ConfigMgr.Instance.getTable("country_list"))
        {
            // Keys are converted coordinates. Two rows with the same coordinate would make Add
            // throw.
            Dic_Table.Add(Revert_cordinate_To_float(data.Value["coordinate"]), int.Parse(data.Key));
        }
    }

    Vector2 Revert_cordinate_To_float(string _coordinate)
    {
        Vector2 dir = new Vector2();
        // Splits at the last '|' and divides both parts by 1000, so "2500|-1200" becomes (2.5,
        // −1.2).
        int _index = _coordinate.LastIndexOf("|");
        int m_temp_x = int.Parse(_coordinate.Substring(0, _index));
        int m_temp_y = int.Parse(_coordinate.Substring(_index + 1));
        dir.x = m_temp_x / 1000f;
        dir.y = m_temp_y / 1000f;
        return dir;
    }

    List<int> List_Show = new List<int>();
    Dictionary<int, Vector2> Dic_Show = new Dictionary<int, Vector2>();

    //获得世界地图中需要显示王国的ID
    void Get_To_Be_Show_Id(float x, float y)
    {
        // Builds an inclusive box around the camera. At (10, 5) it spans x 8..12 and y 2..8.
        float temp_x_min = x - screen_width;
        float temp_x_max = x + screen_width;

        float temp_y_min = y - screen_height;
        float temp_y_max = y + screen_height;
        Dic_Show.Clear();
    

        foreach (KeyValuePair<Vector2, int> vec in Dic_Table)
        {
            if (vec.Key.x >= temp_x_min && vec.Key.x <= temp_x_max && vec.Key.y >= temp_y_min && vec.Key.y <= temp_y_max)
            {
                // Kingdoms without an entry in Dic_kindom_info get no label.
                if (Dic_kindom_info.ContainsKey(vec.Value))
                {
                    Dic_Show.Add(vec.Value, vec.Key);
                }
            }
        }
    }
    //返回一个背景位置所对应的世界地图位置
    public Vector3 Get_Map_Position(int x, int y)
    {
        // The grid's y goes to world z, and the tiles lie at height 0.
        Vector3 vec = new Vector3(x * Map_Scale, 0, y * Map_Scale);
        return vec;
    }


    void Init_Wbuild_UI_Info()
    {
        m_WBuild_info = new WBuild_UI_Go();
        m_WBuild_info.go = UIMgr.Instance.GetTag("WorldMapCastleLable");
        // If the tagged template is missing, the widget fields stay null and only an error is
        // logged.
        if (m_WBuild_info.go != null)
        {
            m_WBuild_info._BuildIcon = m_WBuild_info.go.transform.FindChild("sprite").GetComponent<UISprite>();
            m_WBuild_info._flagIcon = m_WBuild_info.go.transform.FindChild("BG1/flag").GetComponent<UISprite>();
            m_WBuild_info._Top = m_WBuild_info.go.transform.FindChild("BG1/LName").GetComponent<UILabel>();
            m_WBuild_info._Bottom = m_WBuild_info.go.transform.FindChild("BG2/LName").GetComponent<UILabel>();
        }
        else
        {
            Log.E("没有找到世界王国预置");
        }
    }

    Vector2 Get_Self_Kingdom_Pos()
    {
        string _coordination = ConfigMgr.Instance.getValue(10, "coordinate", "country_list");
        Vector2 _pos = Revert_cordinate_To_float(_coordination);
        return _pos;
    }


    /// <summary>
    /// 清除数据
    /// </summary>
    void Clear_Data()
    {
        // Destroys every label and tile and clears the caches, including Dic_kindom_info and the
        // country table. Dic_Table_State and the camera fields are kept.
        foreach (KeyValuePair<Vector2, Transform> kvp in Dic_WorldBuild)
        {
            if (kvp.Value != null)
            {
                UnityEngineExtends.DestroyObj(kvp.Value);
            }
        }
        Dic_WorldBuild.Clear();
        foreach (KeyValuePair<Vctor2, WorldMapItemInfo> kvp in Dic_WorldMap)
        {
            if (kvp.Value.map_item != null)
            {
                UnityEngineExtends.DestroyObj(kvp.Value.map_item);
            }
        }
        Dic_WorldMap.Clear();
        List_Need_Deleted.Clear();
        Dic_Table.Clear();
        Dic_Show.Clear();
        List_Show.Clear();
        Dic_kindom_info.Clear();
    }


    Vctor2 Get_Unused_Map()
    {
        foreach (KeyValuePair<Vctor2, WorldMapItemInfo> kvp in Dic_WorldMap)
        {
            if (!kvp.Value.isUsed)
            {
                return kvp.Key;
            }
        }
        // Returned when every tile is in use. It is a key the 5×5 grid does not hold.
        return new Vctor2(1000, 1000);
    }

    Dictionary<string, Dictionary<string, string>> Dic_Table_State = new Dictionary<string, Dictionary<string, string>>();

    //通过ID词典，获得国王状态词条key
    Dictionary<string, string> Get_King_State_Key(int start_time)
    {
        Dictionary<string, string> _dic = null;
        // Age in seconds from server time, divided by 86400 to get whole days.
        int m_old_time = (int)((long)DateTimeUtil.ServerTime - start_time);
        int _days = m_old_time / 86400;
        int _count = Dic_Table_State.Count;
        int _age = 0;
        for (int i = 1; i <= _count; i++)
        {
            // Rows are looked up by the keys "1" to the row count, in order, and the first row
            // whose age is at least the kingdom's days wins. A kingdom 3 days old with ages 1, 7,
            // 30 gets row "2".
            _age = int.Parse(Dic_Table_State[i.ToString()]["age"]);
            if (_days <= _age)
            {
                _dic = Dic_Table_State[i.ToString()];
                break;
            }
        }
        // Null when the kingdom is older than every row's age.
        return _dic;
    }



    public Dictionary<int, WorldMapKingdomInfo> Dic_kindom_info = new Dictionary<int, WorldMapKingdomInfo>();

    public void Goto_Target_Kingdom(int _id)
    {
        // Only known kingdoms with state 1 can be entered. Any other id shows a notice instead.
        if (Dic_kindom_info.ContainsKey(_id) && Dic_kindom_info[_id].state == 1)
        {
            // Must be set before Close_WorldMap, which navigates using DataMgr.CKingID.
            DataMgr.CKingID = _id;
            Close_WorldMap();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("country_exterior_8"));
        }
    }
}

public class WorldMapItemInfo
{
    public Transform map_item;
    /// <summary>
    /// Cleared by Goto_World_Target so that Get_Unused_Map can pick the tile for reuse.
    /// </summary>
    public bool isUsed = true;
}

public class WorldMapKingdomInfo
{
    public string kindom_name;
    public string king_name;
    public string league_name;
    public int _id;
    public int language;
    public int start_time;
    public int state;
}

public class WBuild_UI_Go
{
    public Transform go;
    public UISprite _BuildIcon;
    public UISprite _flagIcon;
    public UILabel _Top;
    public UILabel _Bottom;
}
