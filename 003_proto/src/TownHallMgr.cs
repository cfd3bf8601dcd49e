/*
 * Builds the display data for a castle overview screen and its detail screens: string dictionaries
 * that map text-configuration keys to formatted numbers, grouped under outer keys that the UI
 * reads. The first-level refresh and the army refresh read the current castle from DataMgr. They
 * store it in the shared Castle field, which the per-resource refreshes then reuse without
 * fetching it again. Per-building rows come from the city_building and city_building_func_c config
 * tables. Two server round trips fill in the rest: the attribute-comprise request, whose response
 * writes gain percentages into the same resource dictionaries the detail refreshes fill, and the
 * self magic request, whose response records a buff per castle and raises an event.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;
public class TownHallMgr :MonoBehaviour {
    //文本配置
    #region  城镇中心界面
    public const string armyType = "armyType";
    /// <summary>
    /// Outer keys of InfoGroup. GetAndRechangeData adds exactly one inner dictionary under armyType
    /// and under each of these six resource keys.
    /// </summary>
    public const string res_food = "res_food";//食物
    public const string res_wood = "res_wood";//木材
    public const string res_stone = "res_stone";//石头
    public const string res_iron = "res_iron";//铁
    public const string res_silver = "res_silver";//银币
    public const string res_culture = "res_culture";//文化
    #endregion

    #region 城镇中心显示UIFiled

    #region 军队信息 "btn_city_management_13"
    /// <summary>
    /// Row keys for the troop summary. GetAadRechangeSecond_ArmyInfo reuses the same keys for its
    /// army-info dictionary.
    /// </summary>
    private const string armyfield_haveCount = "btn_city_management_13";//兵数
    private const string armyfield_serviceMaxCount = "btn_city_management_14";//兵上限         
    private const string armyfield_marchQueue = "btn_city_management_15";//行军队列          
    private const string armyfield_goutCount = "btn_city_management_16";//出征上限 
    private const string armyfield_reinforcementsCount = "btn_city_management_17";//我的援軍占用容量     
    private const string armyfield_reinforcementsMaxCount = "btn_city_management_18";//我的援軍占用容量上限     

    #endregion

    #region 资源信息--通用 "btn_city_management_20"
    /// <summary>
    /// Row keys shared by every resource dictionary. Food, wood, stone, iron and silver use the
    /// same keys, so a row is told apart only by the outer group key it sits under.
    /// </summary>
    private const string ResComon_haveCount = "btn_city_management_20";//拥有(通用)  
    private const string ResComon_MaxCount = "btn_city_management_22";//仓容上限(通用)  
    private const string ResComon_addSpeed = "btn_city_management_21";//增益速度  
    private const string ResComon_cost = "btn_city_management_23";//消耗速度  
    #endregion

    #region 文化信息--通用 

    /// <summary>
    /// Culture rows use their own keys instead of the shared resource keys, and they have no
    /// capacity row.
    /// </summary>
    private const string ResComon_haveCulture = "system_8";//文化-拥有文化     
    private const string ResComon_cultureAdd = "system_9";//文化-文化增益    
    private const string ResComon_cultureAddSpeed = "system_10";//文化-文化增长速度加成

    #endregion

    #endregion

    #region 二级界面显示

    #region 部队二级界面 "btn_city_management_army_1"
    /// <summary>
    /// Outer keys of Second_armyInfoGroup, one for each of the four inner dictionaries built by
    /// GetAadRechangeSecond_ArmyInfo.
    /// </summary>
    public const string army_Info = "btn_city_management_army_1";//部队信息
    public const string my_army = "btn_city_management_army_15";//我的军队
    public const string my_reinforcements = "btn_city_management_army_16";//我的援兵
    public const string my_hospital = "btn_city_management_army_17";//我的医院

    //部队信息:
    private const string armyfield_reserveservice = "btn_city_management_army_4";//备用服务器军队
    private const string maxFreeweight = "btn_city_management_army_7";//额外负重
    private const string trap = "btn_city_management_army_9";//陷阱
    private const string maxtrap = "btn_city_management_army_10";//陷阱负重
    private const string wounded = "btn_city_management_army_13";//伤兵
    private const string maxwounded = "btn_city_management_army_14";//伤兵负重

    #endregion

    #region 食物二级界面 "btn_city_management_res_13"

    /// <summary>
    /// Outer keys of the per-resource detail groups. Each addingX entry holds stock, capacity and
    /// rates plus the gain rows written by SetAddType, and the matching X_worksite entry holds one
    /// row per building.
    /// </summary>
    public const string addingfood = "btn_city_management_res_21";//资源加成
    public const string addingwood = "btn_city_management_res_22";//资源加成
    public const string addingstone = "btn_city_management_res_23";//资源加成
    public const string addingiron = "btn_city_management_res_24";//资源加成
    public const string addingsilver = "btn_city_management_res_25";//资源加成

    public const string addingculture = "system_11";//文化加成

    public const string food_worksite = "btn_city_management_res_13";//工作岗位
    public const string wood_worksite = "btn_city_management_res_14";//工作岗位
    public const string stone_worksite = "btn_city_management_res_15";//工作岗位
    public const string iron_worksite = "btn_city_management_res_16";//工作岗位
    public const string silver_worksite = "btn_city_management_res_17";//工作岗位
    public const string culture_worksite = "64";//工作岗位

    //增益:
    private const string addingTec = "btn_city_management_res_6";//增益-科技
    /// <summary>
    /// Row keys that SetAddType writes into a resource's adding dictionary. It writes all eight of
    /// them each time it runs, addingAll included.
    /// </summary>
    private const string addingHero = "btn_city_management_res_7";//增益-武将
    private const string addingSystem = "btn_city_management_res_8";//增益-系统
    private const string addingRace = "btn_city_management_res_9";//增益-种族
    private const string addingBuff = "btn_city_management_res_10";//增益-道具Buff
    private const string addingVip = "btn_city_management_res_11";//增益-VIP
    private const string adRelics = "btn_city_management_res_39";//增益-圣物
    private const string addingAll = "btn_city_management_res_12";//增益-总计

    #endregion

    #endregion

    //attr_name:
    /*attr_name food_speed              	粮食每小时产量
        attr_name wood_speed              	木材每小时产量           
        attr_name stone_speed             	石头每小时产量
        attr_name iron_speed              	铁每小时产量
        attr_name silver_speed            	银币每小时产量  
        attr_name culture_speed           	文化值每小时产量                 
*/
    #region   //优化后

    private const string attrName_food_speed = "food_speed";//2.粮食每小时产量
    /// <summary>
    /// The six attribute names that Send_GetAttr_Request puts, in this order, into the server
    /// request.
    /// </summary>
    private const string attrName_wood_speed = "wood_speed";//3.木材每小时产量           
    private const string attrName_stone_speed = "stone_speed";//4.石头每小时产量
    private const string attrName_iron_speed = "iron_speed";//5.铁每小时产量
    private const string attrName_silver_speed = "silver_speed";//6.银币每小时产量  
    private const string attrName_culture_speed = "culture_speed";//7.文化值每小时产量 
    #endregion

    #region 基础数据

    /// <summary>
    /// Static handle set in Awake and cleared in OnDestroy, exposed through Instance.
    /// </summary>
    private static TownHallMgr Inst;



    /// <summary>
    /// Castle data shared by every refresh method. It is assigned by GetAndRechangeData, by
    /// GetAadRechangeSecond_ArmyInfo, and by c2s_get_attr_comprise_request when it is still null.
    /// The per-resource detail refreshes and the server callbacks only read it.
    /// </summary>
    public UserCastleInfo Castle;
    /// <summary>
    /// Outer map of the first-level screen: group key to a dictionary of row key and formatted
    /// value. The inner dictionaries are the long-lived fields below, so they are reused rather
    /// than reallocated on each refresh.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> _InfoGroup = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Replacing the dictionary through this setter only changes which instance GetAndRechangeData
    /// clears and refills next time.
    /// </summary>
    public  Dictionary<string, Dictionary<string, string>> InfoGroup { get { return _InfoGroup; } set { _InfoGroup = value; } }

    //部队
    private Dictionary<string, string> army_fieldInfo = new Dictionary<string, string>();
    //资源信息
    private Dictionary<string, string> res_food_fieldInfo = new Dictionary<string, string>();
    /// <summary>
    /// Each of these is cleared and refilled in place, so a caller still holding one sees the new
    /// values after a refresh.
    /// </summary>
    private Dictionary<string, string> res_wood_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_stone_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_iron_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_silver_fieldInfo = new Dictionary<string, string>();
    private Dictionary<string, string> res_culture_fieldInfo = new Dictionary<string, string>();

    //二级界面
    //取得并刷新部队二级界面数据
    public Dictionary<string, Dictionary<string, string>> _Second_armyInfoGroup = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Wraps the public field _Second_armyInfoGroup, so both names refer to the same dictionary.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> Second_armyInfoGroup { get { return _Second_armyInfoGroup; } set { _Second_armyInfoGroup = value; } }
    //部队
    private Dictionary<string, string> Second_army_Info = new Dictionary<string, string>();
    //我的军队
    private Dictionary<string, string> Second_army = new Dictionary<string, string>();
    //我的援兵
    private Dictionary<string, string> Second_reinforcements = new Dictionary<string, string>();
    //我的医院
    private Dictionary<string, string> Second_hospital = new Dictionary<string, string>();
    //取得并刷新资食物二级界面数据
    public Dictionary<string, Dictionary<string, string>> Second_foodInfoGroup = new Dictionary<string, Dictionary<string, string>>();
    /// <summary>
    /// Written by two paths: GetAadRechangeSecond_FoodInfo fills stock and rate rows after clearing
    /// the dictionary, and RechangeAttrInfo later adds gain rows. Running the refresh after the
    /// server response therefore wipes the gain rows until the next response. The same holds for
    /// the other resource adding dictionaries.
    /// </summary>
    private Dictionary<string, string> Second_food_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_food_Have = new Dictionary<string, string>();
    //取得并刷新资木头二级界面数据
    public Dictionary<string, Dictionary<string, string>> Second_woodInfoGroup = new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_wood_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_wood_Have = new Dictionary<string, string>();
    //取得并刷新资石头二级界面数据
    public Dictionary<string, Dictionary<string, string>> Second_stoneInfoGroup = new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_stone_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_stone_Have = new Dictionary<string, string>();
    //取得并刷新资铁二级界面数据 
    public Dictionary<string, Dictionary<string, string>> Second_ironInfoGroup = new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_iron_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_iron_Have = new Dictionary<string, string>();
    //取得并刷新资银币二级界面数据 
    public Dictionary<string, Dictionary<string, string>> Second_silverInfoGroup = new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_silver_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_silver_Have = new Dictionary<string, string>();
    //取得并刷新文化二级界面数据 
    public Dictionary<string, Dictionary<string, string>> Second_cultureInfoGroup = new Dictionary<string, Dictionary<string, string>>();
    private Dictionary<string, string> Second_culture_Adding = new Dictionary<string, string>();
    private Dictionary<string, string> Second_culture_Have = new Dictionary<string, string>();
    //属性加成
    private List<string> m_attr_name = new List<string>();
    /// <summary>
    /// Attribute entries from the latest attribute-comprise response for the current castle. The
    /// list is cleared and refilled, never appended across responses.
    /// </summary>
    public List<AttrData> m_AttrData = new List<AttrData>();
    /// <summary>
    /// Buff id and remaining time from one self-magic response. As a struct it is stored by value
    /// in the dictionary.
    /// </summary>
    public struct SelfBuffInfo
    {
        public uint buff_id;
        public int left_time;
    }
    /// <summary>
    /// Latest self-magic buff keyed by the castle id carried in each response. A new response for
    /// the same castle replaces the old entry.
    /// </summary>
    public Dictionary<int , SelfBuffInfo> SelfBuffByCityIDGroup = new Dictionary<int ,SelfBuffInfo >();
    #endregion

    /// <summary>
    /// Returns null before any instance has awakened and after OnDestroy.
    /// </summary>
    public static TownHallMgr Instance {
        get { return Inst; }
    }
    /// <summary>
    /// op_type copied from the most recent self-magic response, read after the Raise_SelfMagic
    /// event fires.
    /// </summary>
    public int op_type;

    /// <summary>
    /// Registers this component as the shared instance. If several exist, the last one to awake
    /// wins.
    /// </summary>
    void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// Clears the shared reference, so Instance returns null once this component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        Inst = null;
    }
    #region 更新显示数据
    /// <summary>
    /// 取得并刷新数据
    /// </summary>
    public void GetAndRechangeData()
    {
        // The inner dictionaries are filled with Add, which throws on a duplicate key. Clearing
        // every one of them first lets this method run any number of times.
        InfoGroup.Clear();

        army_fieldInfo.Clear();
        res_food_fieldInfo.Clear();
        res_wood_fieldInfo.Clear();
        res_stone_fieldInfo.Clear();
        res_iron_fieldInfo.Clear();
        res_silver_fieldInfo.Clear();
        res_culture_fieldInfo.Clear();

        // Fetches the castle afresh on each call. Unlike the army detail refresh, there is no null
        // check here before the fields are read.
        Castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);

        //部队
        string armyfield_haveCountValue = string.Format("{0:N0}", Castle.ReserveServiceData.CastleArmyCount);
        // {0:N0} gives group separators and no decimals under the current culture; for example,
        // 1234567 becomes 1,234,567 with an English culture.
        string armyfield_serviceMaxCountValue = string.Format("{0:N0}", Castle.TroopMaxNum);
        int queueCount = DataMgr.Instance.GetTimeQueueCount(DataMgr.CCastleGuid, TimeQueueType.March);
        int maxQueueCount = DataMgr.Instance.GetMarchQueueMaxNum(DataMgr.CCastleGuid);
        // Shows queued marches against the queue limit; for example, 2 and 5 give 2/5.
        string armyfield_marchQueueValue = string.Format("{0:N0}/{1:N0}", queueCount, maxQueueCount);
        string armyfield_goutCountValue = string.Format("{0:N0}", Castle.MaxMarchCount);
        // Aid values use plain ToString, so unlike the rows above they get no group separators.
        string armyfield_reinforcementsCountValue = Castle.Cur_Aid.ToString();
        string armyfield_reinforcementsMaxCountValue = Castle.MAX_AID_CAP.ToString();

        army_fieldInfo.Add(armyfield_haveCount, armyfield_haveCountValue);
        army_fieldInfo.Add(armyfield_serviceMaxCount, armyfield_serviceMaxCountValue);
        army_fieldInfo.Add(TownHallMgr.armyfield_marchQueue, armyfield_marchQueueValue);
        army_fieldInfo.Add(armyfield_goutCount, armyfield_goutCountValue);
        army_fieldInfo.Add(armyfield_reinforcementsCount, armyfield_reinforcementsCountValue);
        army_fieldInfo.Add(armyfield_reinforcementsMaxCount, armyfield_reinforcementsMaxCountValue);

        //资源-粮食
        string resComon_haveCountValue_food = string.Format("{0:N0}", Castle.Res_food.CurrentNum);
        string resComon_MaxCountValue_food = string.Format("{0:N0}", Castle.Res_food.StoreNum );
        string resComon_addSpeedValue_food = string.Format("{0:N0}/h", Castle.Res_food.OutputNum);//字段不对用OutputNum
        // The consumption row exists only in the food group. The other resource groups built below
        // have just stock, capacity and production.
        string resComon_costValue_food = string.Format("{0:N0}/h", Castle.Res_food.ExpendNum);

        res_food_fieldInfo.Add(TownHallMgr.ResComon_haveCount, resComon_haveCountValue_food);
        res_food_fieldInfo.Add(ResComon_MaxCount, resComon_MaxCountValue_food);
        res_food_fieldInfo.Add(ResComon_addSpeed, resComon_addSpeedValue_food);
        res_food_fieldInfo.Add(ResComon_cost, resComon_costValue_food);

        //资源-木材
        string resComon_haveCountValue_wood = string.Format("{0:N0}", Castle.Res_wood.CurrentNum);
        string resComon_MaxCountValue_wood = string.Format("{0:N0}", Castle.Res_wood.StoreNum );
        string resComon_addSpeedValue_wood = string.Format("{0:N0}/h", Castle.Res_wood.OutputNum);
        res_wood_fieldInfo.Add(TownHallMgr.ResComon_haveCount, resComon_haveCountValue_wood);
        res_wood_fieldInfo.Add(ResComon_MaxCount, resComon_MaxCountValue_wood);
        res_wood_fieldInfo.Add(ResComon_addSpeed, resComon_addSpeedValue_wood);

        //资源-石头
        string resComon_haveCountValue_stone = string.Format("{0:N0}", Castle.Res_stone.CurrentNum);
        string resComon_MaxCountValue_stone = string.Format("{0:N0}", Castle.Res_stone.StoreNum );
        string resComon_addSpeedValue_stone = string.Format("{0:N0}/h", Castle.Res_stone.OutputNum);
        res_stone_fieldInfo.Add(TownHallMgr.ResComon_haveCount, resComon_haveCountValue_stone);
        res_stone_fieldInfo.Add(ResComon_MaxCount, resComon_MaxCountValue_stone);
        res_stone_fieldInfo.Add(ResComon_addSpeed, resComon_addSpeedValue_stone);

        //资源-铁
        string resComon_haveCountValue_iron = string.Format("{0:N0}", Castle.Res_iron.CurrentNum);
        string resComon_MaxCountValue_iron = string.Format("{0:N0}", Castle.Res_iron.StoreNum );
        string resComon_addSpeedValue_iron = string.Format("{0:N0}/h", Castle.Res_iron.OutputNum);
        res_iron_fieldInfo.Add(TownHallMgr.ResComon_haveCount, resComon_haveCountValue_iron);
        res_iron_fieldInfo.Add(ResComon_MaxCount, resComon_MaxCountValue_iron);
        res_iron_fieldInfo.Add(ResComon_addSpeed, resComon_addSpeedValue_iron);

        //资源-银币
        string resComon_haveCountValue_silver = string.Format("{0:N0}", Castle.Res_sliver.CurrentNum);
        string resComon_MaxCountValue_silver = string.Format("{0:N0}", Castle.Res_sliver.StoreNum );
        string resComon_addSpeedValue_silver = string.Format("{0:N0}/h", Castle.Res_sliver.OutputNum);
        res_silver_fieldInfo.Add(TownHallMgr.ResComon_haveCount, resComon_haveCountValue_silver);
        res_silver_fieldInfo.Add(ResComon_MaxCount, resComon_MaxCountValue_silver);
        res_silver_fieldInfo.Add(ResComon_addSpeed, resComon_addSpeedValue_silver);

        //资源-文化
        string resComon_haveCountValue_culture = string.Format("{0:N0}", Castle.Res_culture.CurrentNum);
        string resComon_addSpeedValue_culture = string.Format("{0:N0}/h", Castle.Res_culture.OutputNum);
        // ExpendNum is scaled by 0.01 and shown as a percent; for example, 250 becomes 2.5%.
        string resComon_cultureAddSpeedValue_culture = string.Format("{0}%", Castle.Res_culture.ExpendNum * 0.01);
        res_culture_fieldInfo.Add(TownHallMgr.ResComon_haveCulture, resComon_haveCountValue_culture);
        res_culture_fieldInfo.Add(ResComon_cultureAdd, resComon_addSpeedValue_culture);
        res_culture_fieldInfo.Add(ResComon_cultureAddSpeed, resComon_cultureAddSpeedValue_culture);

        // The inner dictionaries are attached only after they are filled. The outer dictionary is
        // cleared at the top, so these Adds cannot collide.
        InfoGroup.Add(TownHallMgr.armyType, army_fieldInfo);
        InfoGroup.Add(TownHallMgr.res_food, res_food_fieldInfo);
        InfoGroup.Add(TownHallMgr.res_wood, res_wood_fieldInfo);
        InfoGroup.Add(TownHallMgr.res_stone, res_stone_fieldInfo);
        InfoGroup.Add(TownHallMgr.res_iron, res_iron_fieldInfo);
        InfoGroup.Add(TownHallMgr.res_silver, res_silver_fieldInfo);
        InfoGroup.Add(TownHallMgr.res_culture, res_culture_fieldInfo);

    }
    /// <summary>
    /// 二级 军队数据
    /// </summary>
    public void GetAadRechangeSecond_ArmyInfo()
    {
        // Clears the outer map and all four inner dictionaries first, because both the Add calls
        // and the per-unit rows below assume empty dictionaries.
        Second_armyInfoGroup.Clear();

        Second_army_Info.Clear();
        Second_army.Clear();
        Second_reinforcements.Clear();
        Second_hospital.Clear();

        Castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        // With no castle found, the method returns with every army detail dictionary empty,
        // including the outer group.
        if (Castle == null)
        {
            return;
        }

        //部队信息
        string armyfield_haveCountValue = StringExtend .ToPermil ( Castle.ReserveServiceData.CastleArmyCount);//军队
        string armyfield_serviceMaxCountValue =StringExtend .ToPermil ( Castle.TroopMaxNum);
        int queueCount = DataMgr.Instance.GetTimeQueueCount(DataMgr.CCastleGuid, TimeQueueType.March);
        int maxQueueCount = DataMgr.Instance.GetMarchQueueMaxNum(DataMgr.CCastleGuid);
        // Unlike the first-level screen, this queue text has no group separators; for example, 2
        // and 5 give 2/5.
        string armyfield_marchQueueValue = string.Format("{0}/{1}", queueCount, maxQueueCount);
        string armyfield_goutCountValue = StringExtend.ToPermil( Castle.MaxMarchCount );
        // Food consumption per hour also appears among the army rows, under the shared cost key.
        string resComon_costValue_food =string .Format ("{0}/h",StringExtend .ToPermil (Castle.Res_food.ExpendNum) );
        string armyfield_trapValue = Castle.ReserveServiceData.AllCity_Trap_CountByCityID.ToString();//陷阱
        // Re-reads the castle through DataMgr instead of the Castle field assigned just above.
        string armyfield_maxtrap = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).TrapMaxNum.ToString();//陷阱负重
        string armyfield_woundedValue = StringExtend .ToPermil ( Castle.ReserveServiceData.AllCity_hurt_count_CountByCityID);//伤兵
        string armyfield_reinforcementsCountValue = Castle.Cur_Aid.ToString();
        string armyfield_reinforcementsMaxCountValue = Castle.MAX_AID_CAP.ToString();
        Second_army_Info.Add(armyfield_haveCount, armyfield_haveCountValue);
        Second_army_Info.Add(armyfield_serviceMaxCount, armyfield_serviceMaxCountValue);
        // The reserve total comes from reserveServiceMgr rather than from the castle data.
        Second_army_Info.Add(armyfield_reserveservice,StringExtend .ToPermil ( reserveServiceMgr.Instance .ReserveServiceAllNum));//备用服务器军队                            
        Second_army_Info.Add(armyfield_marchQueue, armyfield_marchQueueValue);
        Second_army_Info.Add(armyfield_goutCount, armyfield_goutCountValue);
        Second_army_Info.Add(maxFreeweight, Castle.Weight_Add.ToString());//额外负重
        Second_army_Info.Add(ResComon_cost, resComon_costValue_food );
        Second_army_Info.Add(trap, armyfield_trapValue);
        Second_army_Info.Add(maxtrap, armyfield_maxtrap);
        Second_army_Info.Add(armyfield_reinforcementsCount, armyfield_reinforcementsCountValue);
        Second_army_Info.Add(armyfield_reinforcementsMaxCount, armyfield_reinforcementsMaxCountValue);
        Second_army_Info.Add(wounded, armyfield_woundedValue);
        Second_army_Info.Add(maxwounded, Castle.HurtMaxNum.ToString());//伤兵负重


        //我的军队信息
        AllCity_army_Info reserveservice = Castle.ReserveServiceData.CastleArmyInfoDic;
        // One row per unit type, keyed by key_name from the fight_arms config row for its
        // config_id. Units and traps go into the same dictionary.
        for (int i = 0; i < reserveservice.army_InfoGroup.Count; i++)
        {
            army_num_info army = reserveservice.army_InfoGroup[i];
            string key = ConfigMgr.Instance.getTable("fight_arms")[army.config_id.ToString()]["key_name"];
            // The indexer overwrites, so two entries whose config rows share a key_name leave only
            // the later count. A missing config_id makes the table lookup fail.
            Second_army[key] =StringExtend .ToPermil (army.all_count);
        }
        for (int i = 0; i < reserveservice.trap_InfoGroup.Count; i++)
        {
            army_num_info army = reserveservice.trap_InfoGroup[i];
            string key = ConfigMgr.Instance.getTable("fight_arms")[army.config_id.ToString()]["key_name"];
            Second_army[key] = StringExtend.ToPermil(army.all_count);
        }
        //我的援军信息
        Second_reinforcements.Add(armyfield_reinforcementsCount, armyfield_reinforcementsCountValue);
        // The aid rows duplicate the two aid values already added to the army-info dictionary.
        Second_reinforcements.Add(armyfield_reinforcementsMaxCount, armyfield_reinforcementsMaxCountValue);

        //我的医院信息
        for (int i = 0; i < reserveservice.army_InfoGroup.Count; i++)
        {
            // The hospital rows walk the same unit and trap lists but show hurt_count instead of
            // all_count, keyed by the same key_name.
            army_num_info army = reserveservice.army_InfoGroup[i];
            string key = ConfigMgr.Instance.getTable("fight_arms")[army.config_id.ToString()]["key_name"];

            Second_hospital[key] =StringExtend .ToPermil (  army.hurt_count);
        }
        for (int i = 0; i < reserveservice.trap_InfoGroup.Count; i++)
        {
            army_num_info army = reserveservice.trap_InfoGroup[i];
            string key = ConfigMgr.Instance.getTable("fight_arms")[army.config_id.ToString()]["key_name"];
            Second_hospital[key] = StringExtend.ToPermil(army.hurt_count);
        }
        // All four inner dictionaries go in under fixed keys, and the outer map was cleared at the
        // top, so these Adds cannot collide.
        Second_armyInfoGroup.Add(army_Info, Second_army_Info);
        Second_armyInfoGroup.Add(my_army, Second_army);
        Second_armyInfoGroup.Add(my_reinforcements, Second_reinforcements);
        Second_armyInfoGroup.Add(my_hospital, Second_hospital);

    }
    //--二级--食物
    public void GetAadRechangeSecond_FoodInfo()
    {
        // Reads the Castle field as last assigned and does not fetch it. GetAndRechangeData,
        // GetAadRechangeSecond_ArmyInfo or the attribute request must have set it first, otherwise
        // the member accesses below fail.
        Second_foodInfoGroup.Clear();

        Second_food_Adding.Clear();
        Second_food_Have.Clear();

        // Stock and capacity use plain ToString, so they carry no separators. The rate rows use
        // N0.
        string food_Adding_haveCountValue = Castle.Res_food.CurrentNum.ToString();
        string resComon_MaxCountValue_food = Castle.Res_food.StoreNum.ToString();
        string resComon_addSpeedValue_food = string .Format ("{0}/h",Castle.Res_food.OutputNum.ToString("N0"));
        string resComon_costValue_food = string .Format ("{0}/h",Castle.Res_food.ExpendNum.ToString("N0"));
        Second_food_Adding.Add(ResComon_haveCount, food_Adding_haveCountValue);
        Second_food_Adding.Add(ResComon_MaxCount, resComon_MaxCountValue_food);
        Second_food_Adding.Add(ResComon_addSpeed, resComon_addSpeedValue_food);
        Second_food_Adding.Add(ResComon_cost, resComon_costValue_food);

        // One production row is built for each food building of the current castle, in the order
        // DataMgr returns them.
        List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_food);
        for (int i = 0; i < list.Count; i++)
        {
            // Two config lookups per building: the building row gives a function_id, and that id
            // selects a row of city_building_func_c whose func_20 column supplies the hourly value
            // shown.
            string function_id = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["function_id"];
            string functionValue = ConfigMgr.Instance.getTable("city_building_func_c")[function_id.ToString()]["func_20"];
            int num;
            // Only values that parse as int are regrouped with N0; for example, 12000 becomes
            // 12,000. Anything else is shown unchanged. Either way /h is appended.
            if (int.TryParse(functionValue, out num))
            {
                functionValue = num.ToString("N0");
            }
            string shengchanvalue = string.Format("{0}{1}", functionValue, "/h");
            string key = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["key_name"];
            // Adds a 1-based position to key_name so that buildings sharing a key_name get
            // distinct keys; with key_name K, the first and second buildings become K1 and K2.
            string key_value = string.Format("{0}{1}", key, i + 1);
            Second_food_Have.Add(key_value, shengchanvalue);
        }
        // The adding dictionary keeps its reference, so gain rows that RechangeAttrInfo writes
        // into it later show up through this group.
        Second_foodInfoGroup.Add(addingfood, Second_food_Adding);
        Second_foodInfoGroup.Add(food_worksite, Second_food_Have);
    }
    //--二级--木头
    public void GetAadRechangeSecond_WoodInfo()
    {
        // Same pattern as the food refresh: it relies on the Castle field already being set, and
        // it has no consumption row.
        Second_woodInfoGroup.Clear();

        Second_wood_Adding.Clear();
        Second_wood_Have.Clear();

        string wood_Adding_haveCountValue = Castle.Res_wood.CurrentNum.ToString();
        string resComon_MaxCountValue_wood = Castle.Res_wood.StoreNum.ToString();
        string resComon_addSpeedValue_wood = string.Format("{0}/h", Castle.Res_wood.OutputNum.ToString("N0"));
        Second_wood_Adding.Add(ResComon_haveCount, wood_Adding_haveCountValue);
        Second_wood_Adding.Add(ResComon_MaxCount, resComon_MaxCountValue_wood);
        Second_wood_Adding.Add(ResComon_addSpeed, resComon_addSpeedValue_wood);

        List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_wood);
        for (int i = 0; i < list.Count; i++)
        {
            string function_id = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["function_id"];
            // Wood buildings take their value from the func_22 column. Each resource refresh reads
            // its own column.
            string functionValue = ConfigMgr.Instance.getTable("city_building_func_c")[function_id.ToString()]["func_22"];
            int num;
            if (int.TryParse(functionValue, out num))
            {
                functionValue = num.ToString("N0");
            }
            string shengchanvalue = string.Format("{0}{1}", functionValue, "/h");
            string key = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["key_name"];
            string key_value = string.Format("{0}{1}", key, i + 1);
            Second_wood_Have.Add(key_value, shengchanvalue);
        }
        Second_woodInfoGroup.Add(addingwood, Second_wood_Adding);
        Second_woodInfoGroup.Add(wood_worksite, Second_wood_Have);
    }
    //--二级--石头
    public void GetAadRechangeSecond_stoneInfo()
    {
        // Same pattern as the wood refresh, for stone buildings.
        Second_stoneInfoGroup.Clear();

        Second_stone_Adding.Clear();
        Second_stone_Have.Clear();

        string stone_Adding_haveCountValue = Castle.Res_stone.CurrentNum.ToString();
        string resComon_MaxCountValue_stone = Castle.Res_stone.StoreNum.ToString();
        string resComon_addSpeedValue_stone = string .Format("{0}/h",Castle.Res_stone.OutputNum.ToString("N0"));
        Second_stone_Adding.Add(ResComon_haveCount, stone_Adding_haveCountValue);
        Second_stone_Adding.Add(ResComon_MaxCount, resComon_MaxCountValue_stone);
        Second_stone_Adding.Add(ResComon_addSpeed, resComon_addSpeedValue_stone);

        List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_stone);
        for (int i = 0; i < list.Count; i++)
        {
            string function_id = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["function_id"];
            // Stone buildings take their value from the func_24 column.
            string functionValue = ConfigMgr.Instance.getTable("city_building_func_c")[function_id.ToString()]["func_24"];
            int num;
            if (int.TryParse(functionValue, out num))
            {
                functionValue = num.ToString("N0");
            }
            string shengchanvalue = string .Format ("{0}{1}",functionValue,"/h");
            string key = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["key_name"];
            string key_value = string.Format("{0}{1}", key, i + 1);
            Second_stone_Have.Add(key_value, shengchanvalue);
        }
        Second_stoneInfoGroup.Add(addingstone, Second_stone_Adding);
        Second_stoneInfoGroup.Add(stone_worksite, Second_stone_Have);
    }
    //--二级--铁
    public void GetAadRechangeSecond_ironInfo()
    {
        // Same pattern as the wood refresh, for iron buildings.
        Second_ironInfoGroup.Clear();

        Second_iron_Adding.Clear();
        Second_iron_Have.Clear();

        string iron_Adding_haveCountValue = Castle.Res_iron.CurrentNum.ToString();
        string resComon_MaxCountValue_iron = Castle.Res_iron.StoreNum.ToString();
        string resComon_addSpeedValue_iron =  string .Format ("{0}/h",Castle.Res_iron.OutputNum.ToString("N0"));
        Second_iron_Adding.Add(ResComon_haveCount, iron_Adding_haveCountValue);
        Second_iron_Adding.Add(ResComon_MaxCount, resComon_MaxCountValue_iron);
        Second_iron_Adding.Add(ResComon_addSpeed, resComon_addSpeedValue_iron);

        List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_iron);
        for (int i = 0; i < list.Count; i++)
        {
            string function_id = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["function_id"];
            // Iron buildings take their value from the func_26 column.
            string functionValue = ConfigMgr.Instance.getTable("city_building_func_c")[function_id.ToString()]["func_26"];
            int num;
            if (int.TryParse(functionValue, out num))
            {
                functionValue = num.ToString("N0");
            }
            string shengchanvalue = string .Format ("{0}{1}",functionValue,"/h");
            string key = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["key_name"];
            string key_value = string.Format("{0}{1}", key, i + 1);
            Second_iron_Have.Add(key_value, shengchanvalue);
        }
        Second_ironInfoGroup.Add(addingiron, Second_iron_Adding);
        Second_ironInfoGroup.Add(iron_worksite, Second_iron_Have);
    }
    //--二级--银币
    public void GetAadRechangeSecond_silverInfo()
    {
        // Same pattern as the wood refresh, reading the Res_sliver entry of the castle.
        Second_silverInfoGroup.Clear();

        Second_silver_Adding.Clear();
        Second_silver_Have.Clear();

        // Unlike the other resources, silver stock and capacity are grouped with N0 here.
        string silver_Adding_haveCountValue = string.Format("{0:N0}", Castle.Res_sliver.CurrentNum);
        string resComon_MaxCountValue_silver = string.Format("{0:N0}", Castle.Res_sliver.StoreNum);
        string resComon_addSpeedValue_silver = string .Format ("{0}/h",Castle.Res_sliver.OutputNum.ToString("N0"));
        Second_silver_Adding.Add(ResComon_haveCount, silver_Adding_haveCountValue);
        Second_silver_Adding.Add(ResComon_MaxCount, resComon_MaxCountValue_silver);
        Second_silver_Adding.Add(ResComon_addSpeed, resComon_addSpeedValue_silver);

        List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_silver);
        for (int i = 0; i < list.Count; i++)
        {
            string function_id = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["function_id"];
            // Silver buildings take their value from the func_6 column.
            string functionValue = ConfigMgr.Instance.getTable("city_building_func_c")[function_id.ToString()]["func_6"];
            int num;
            if (int.TryParse(functionValue, out num))
            {
                functionValue = num.ToString("N0");
            }
            string shengchanvalue =string .Format ("{0}{1}",functionValue,"/h");
            string key = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["key_name"];
            string key_value = string.Format("{0}{1}", key, i + 1);
            Second_silver_Have.Add(key_value, shengchanvalue);
        }
        Second_silverInfoGroup.Add(addingsilver, Second_silver_Adding);
        Second_silverInfoGroup.Add(silver_worksite, Second_silver_Have);
    }
    //--二级--半島文化
    public void GetAadRechangeSecond_CultureInfo()
    {
        // Culture uses the culture keys and school-type buildings, and shows each building's value
        // as a percent instead of an hourly rate.
        Second_cultureInfoGroup.Clear();

        Second_culture_Adding.Clear();
        Second_culture_Have.Clear();

        string culture_Adding_haveCountValue = string.Format("{0:N0}", Castle.Res_culture.CurrentNum);
        string resComon_addSpeedValue_culture = string .Format("{0}/h",Castle.Res_culture.OutputNum.ToString("N0"));
        // Same scaling as the first-level culture row; for example, an ExpendNum of 250 shows as
        // 2.5%.
        string resComon_cultureValue_culture = string.Format("{0}%", Castle.Res_culture.ExpendNum * 0.01);
        Second_culture_Adding.Add(ResComon_haveCulture, culture_Adding_haveCountValue);
        Second_culture_Adding.Add(ResComon_cultureAdd, resComon_addSpeedValue_culture);
        Second_culture_Adding.Add(ResComon_cultureAddSpeed, resComon_cultureValue_culture);

        List<CityBuildInfo> list = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_school);
        for (int i = 0; i < list.Count; i++)
        {
            string function_id = ConfigMgr.Instance.getTable("city_building")[list[i].BuildID.ToString()]["function_id"];
            // The func_32 value is not parsed or regrouped; it is shown as stored with % appended.
            string functionValue = ConfigMgr.Instance.getTable("city_building_func_c")[function_id]["func_32"];
            string shengchanvalue =string .Format ("{0}%",functionValue);//文化加成
            string key = ConfigMgr.Instance.getTable("city_building")[(list[i].BuildID).ToString()]["key_name"];
            string key_value = string.Format("{0}{1}", key, i + 1);
            Second_culture_Have.Add(key_value, shengchanvalue);
        }
        Second_cultureInfoGroup.Add(addingculture, Second_culture_Adding);
        Second_cultureInfoGroup.Add(culture_worksite, Second_culture_Have);
    }
    /// <summary>
    /// 图片被点击时的相应方法
    /// </summary>
    public void setSpritColor(UISprite sp)
    {
        // Sets the sprite's RGB to 130/255, about 0.51 on each channel, a mid grey. Unity's
        // three-argument Color constructor sets alpha to 1.
        sp.color = new Color((float)130 / 255, (float)130 / 255, (float)130 / 255);
    }
    #endregion

    #region 资源系统属性显示 
    /// <summary>
    /// 刷新增益属性
    /// </summary>
    private void RechangeAttrInfo()
    {
        // Gain data comes from NetMgr's per-castle ResDatas, looked up by the current castle's
        // GUID rather than from the attribute response itself.
        List<Res_Data> res_list =NetMgr .Instance.UINetCastleMsg.ResDatas [  Castle .GUID];
        for (int i = 0; i < res_list.Count; i++)
        {
            Res_Data resdata = res_list[i];
            // Each resource type is routed to its own adding dictionary. Types with no case here
            // are skipped.
            switch (resdata.type)
            {
                case Res_Type.food:
                    SetAddType(resdata, Second_food_Adding);
                    break;
                case Res_Type.wood:
                    SetAddType(resdata, Second_wood_Adding);
                    break;
                case Res_Type.stone:
                    SetAddType(resdata, Second_stone_Adding);
                    break;
                case Res_Type.iron:
                    SetAddType(resdata, Second_iron_Adding);
                    break;
                case Res_Type.sliver:
                    SetAddType(resdata, Second_silver_Adding);
                    break;
                case Res_Type.Culture:
                    SetAddType(resdata, Second_culture_Adding);
                    break;
            }
        }
    }
    /// <summary>
    /// 设置增益
    /// </summary>
    /// <param name="resData"></param>
    /// <param name="secondAdding"></param>
    private void SetAddType(Res_Data resData, Dictionary<string, string> secondAdding)
    {
        // Percent sources are stored scaled by 100, so multiplying by 0.01 gives the displayed
        // percent; for example, 500 shows as 5%. The indexer overwrites, so a repeated call
        // replaces the previous gain rows.
        secondAdding[addingHero] = string.Format("{0}%", resData.hero_add * 0.01f);
        secondAdding[addingTec] = string.Format("{0}%", resData.tech_add * 0.01f);
        secondAdding[addingBuff] = string.Format("{0}%", resData.itemBuff_add * 0.01f);
        // The system gain is shown as the raw value, with no scaling and no percent sign.
        secondAdding[addingSystem] = string.Format("{0}", resData.system_add);
        secondAdding[addingVip] = string.Format("{0}%", resData.vip_add * 0.01f);
        secondAdding[addingRace] = string.Format("{0}%", resData.race_add * 0.01f);
        secondAdding[adRelics] = string.Format("{0}%", resData.relics_add * 0.01f);
        secondAdding[addingAll] = string.Format("{0}%", resData.all_add * 0.01f);
    }

    #endregion

    #region 属性加成显示
    /// <summary>
    /// 调用属性加成函数
    /// </summary>
    public void Send_GetAttr_Request()
    {
        // Cleared before filling so that repeated calls send six names, not a growing list.
        m_attr_name.Clear();
        m_attr_name.Add(TownHallMgr.attrName_food_speed);
        m_attr_name.Add(TownHallMgr.attrName_wood_speed);
        m_attr_name.Add(TownHallMgr.attrName_stone_speed);
        m_attr_name.Add(TownHallMgr.attrName_iron_speed);
        m_attr_name.Add(TownHallMgr.attrName_silver_speed);
        m_attr_name.Add(TownHallMgr.attrName_culture_speed);
        // Passes the field itself as the argument, which the method receives under the same name.
        c2s_get_attr_comprise_request(m_attr_name);
    }
    /// <summary>
    /// 属性加成
    /// </summary>
    /// <param name="m_attr_name"></param>
    public void c2s_get_attr_comprise_request(List<string> m_attr_name)
    {//刷新增益数据
        // Sends one addition request per resource type before the combined attribute request.
        // These calls do not touch this class's dictionaries.
        NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, Res_Type.food);
        NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, Res_Type.wood);
        NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, Res_Type.stone);
        NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, Res_Type.iron);
        NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, Res_Type.sliver);
        NetMgr.Instance.UINetCastleMsg.Single_Attribute_Addition_Request(DataMgr.CCastleGuid, Res_Type.Culture);
         
        byte[] pb = null;
        c2s_get_attr_comprise_request info = new c2s_get_attr_comprise_request();
        // Loads the castle only if no refresh has set it yet, because its GUID is needed for the
        // request.
        if (Castle == null)
            Castle = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid);
        // The castle GUID is narrowed to uint for the message field.
        info.city_id = (uint)Castle.GUID;
        info.attr_name.AddRange(m_attr_name);
        // Serializes the request to protobuf bytes and registers Get_attr_comprise_response as the
        // callback for the reply.
        pb = Serialize.GetProtocolBuffer<c2s_get_attr_comprise_request>(info);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_attr_comprise_request, pb, Get_attr_comprise_response);
    }
    public void Get_attr_comprise_response(byte[] msg)
    {
        s2c_get_attr_comprise_response info = Serialize.Gamelogic_Deserialize<s2c_get_attr_comprise_response>(msg);
        // The reply's city id is widened to long and compared with the current Castle, so a reply
        // for a castle that is no longer current leaves all data untouched.
        if ((long)info.city_id == Castle.GUID)
        {
            // Replaces the stored attribute list wholesale, then pushes the gain breakdown into
            // the resource adding dictionaries.
            m_AttrData.Clear();
            m_AttrData.AddRange(info.attr_list);
            RechangeAttrInfo();
        }
    }
    #endregion

    #region  自己释放魔法BUFF
    public void c2s_self_release_magic_Info_request()
    {
        byte[] pb = null;//初始化必须
        c2s_self_release_magic_Info_request info = new c2s_self_release_magic_Info_request();
        // Uses the Castle field as it is; this method does not load it when it is unset.
        info.castle_id = (uint)Castle.GUID;
        pb = Serialize.GetProtocolBuffer<c2s_self_release_magic_Info_request>(info);
        // The reply is handled by s2c_self_release_magic_info_response.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Self_Release_Magic_Info_Request, pb, s2c_self_release_magic_info_response);
    }
    public void s2c_self_release_magic_info_response(byte[] msg)
    {
        // Copies the reply's buff id and remaining time into a new SelfBuffInfo value.
        s2c_self_release_magic_info_response info = Serialize.Gamelogic_Deserialize<s2c_self_release_magic_info_response>(msg);
        SelfBuffInfo if2 = new SelfBuffInfo();
        if2.buff_id = info.buff_id;
        if2.left_time = info.left_time;
        int cityID = info.castle_id;
        // Inserts a new castle entry or replaces the existing one, so the dictionary keeps at most
        // one buff per castle id.
        if (SelfBuffByCityIDGroup.ContainsKey(cityID))
        {
            SelfBuffByCityIDGroup[cityID] = if2;
        }
        else
        {
            SelfBuffByCityIDGroup.Add(cityID, if2);
        }
        // op_type is updated before the event is raised, so listeners read this reply's value.
        op_type = info.op_type;
        EventSysteam.Raise_SelfMagic();
    }
    #endregion
}
