/*
 * Keeps the client-side cache of the player's heroes and talks to the game server about them.
 * s2c_get_hero_response refills heroGroup, sorts it by level from highest to lowest, and rebuilds
 * the per-city lists. It then asks the server for each hero's properties and equipment, seeds the
 * level cache, and requests skill attributes. Later responses fill _heroProperty,
 * EquipmentGroupInHeroBody and skillGroupByHeroID, and each one raises an event so the UI can
 * refresh. Everything is reached through the static Instance, which is only set once Awake has
 * run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

/// <summary>
/// 英雄管理器
/// </summary>
public class HeroMgr : MonoBehaviour
{
    #region 英雄的数据包（等级需要单独维护）

    /// <summary>
    /// The numeric values of these choices are used as row keys, in string form, in the hero_choice
    /// config table read by GetDefaultHeroForFunc.
    /// </summary>
    public enum CommonHeroChoise
    {
        SetJob = 1,
        Expeditions = 2,
        mass = 3,
        attackmonster = 4,
        adventure = 5,//探险 队列
        WorkTask = 6,//副本池 npctask 队列
    }

    /// <summary>
    /// 英雄状态
    /// </summary>
    public enum HeroState
    {
        /// <summary>
        /// These values are compared directly with HeroInfo.heroState. States 4 and 6 have no
        /// member here, but GetStateStrByState and GetPosByState still handle them.
        /// </summary>
        Free = 1,
        Warpath,
        Captured,
        Gather = 5,
        Prison = 7
    }

    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy, so it is null before the component wakes and
    /// after it is destroyed.
    /// </summary>
    public static HeroMgr Instance { get; private set; }

    public HeroInfo CurrentHeroInfo;
    public string CurrentHeroName;
    public string CurrentExtend;

    /// <summary>
    /// 当前选中的英雄ID
    /// </summary>
    public int CurrentHeroID = 0;

    public CommonHeroChoise CurrentHeroChoiseType;

    /// <summary>
    /// 当前点击操作后，点击第几个任职位置
    /// </summary>
    public int CurrentJobOnClick;

    /// <summary>
    /// Written by GetDefaultHeroForFunc as it scans. After the scan it holds the last hero in
    /// heroGroup that has the default job.
    /// </summary>
    HeroInfo SavedefaultHero = null;

    /// <summary>
    /// 英雄数据
    /// </summary>
    public List<HeroInfo> heroGroup = new List<HeroInfo>();

    /// <summary>
    /// 根据所在城池ID区分的英雄数据
    /// </summary>
    public Dictionary<int, List<HeroInfo>> HeroGroupForCity = new Dictionary<int, List<HeroInfo>>();

    /// <summary>
    /// Level and experience cache that is kept apart from heroGroup. UpdateLv compares against this
    /// cache to decide whether to show the level-up notice.
    /// </summary>
    public class HeroLV
    {
        public int heroLV = 0;
        public int exp = 0;
    }

    public string LocalSaveName = string.Empty;
    /// <summary>
    /// Keyed by hero ID. It is seeded by SetOrUpdateLeroLv for every hero in the list response, so
    /// UpdateLv and UpdateExpLv only change heroes that already have an entry.
    /// </summary>
    public Dictionary<int, HeroLV> HeroLvGroup = new Dictionary<int, HeroLV>();

    #endregion

    #region 英雄任职位置

    public enum HeroJobType
    {
        hero_job_neizhengguan = 1,
        hero_job_gongchengshi = 2,
        hero_job_kexuejia = 3,
        hero_job_chengzhu = 4,
        hero_job_junshijiaoguan = 5,
        hero_job_xueyuanyuanzhang = 6,
        hero_job_shuishouguan = 7,
        hero_job_gongjiangshi = 8,
    }

    /// <summary>
    /// Returns a new int list converted from the hero's uint job positions, or null when heroGroup
    /// has no hero with that ID.
    /// </summary>
    public List<int> GetJobByHeroID(int heroID)
    {
        for (int i = 0; i < heroGroup.Count; i++ )
        {
            if (heroGroup[i].heroID == heroID)
            {
                return heroGroup[i].heroJob.ConvertAll(item => (int)item);
            }
        }

        return null;
    }

    #endregion

    #region 英雄装备

    public enum ItemEquipmentType
    {
        weapon = 1,//武器
        clothes = 2,//衣服
        head = 3,//头盔
        shoes = 4,//鞋子
        pants = 5,//裤子
        glove = 6,//手套
        accessories = 7,//饰品
        ring = 8//戒指
    }

    /// <summary>
    /// Walks the slot lists of every hero and returns true as soon as any slot holds an equipment
    /// instance with this ins_id. Empty slots, where equip is null, are skipped.
    /// </summary>
    public bool HasPuton(int insId)
    {
        var isPuton = false;
        foreach (var item in EquipmentGroupInHeroBody.Values)
        {
            var index = item.FindIndex(item1 => item1.equip != null && item1.equip.ins_id == insId);
            if (index > -1)
            {
                isPuton = true;
                break;
            }
        }
        return isPuton;
    }


    /// <summary>
    /// Maps a hero ID to the slot list from the server. RespHeroEquip replaces the whole list on
    /// each response; entries are never merged.
    /// </summary>
    public Dictionary<int, List<EquipData>> EquipmentGroupInHeroBody = new Dictionary<int, List<EquipData>>();
    #endregion

    #region 英雄属性

    public enum hero_Job_Fields
    {
        job = 0,
        attribute = 1 //  配置的属性 作为和translation外键
    }

    /// <summary>
    /// Nested as hero ID, then attribute type group (the "type" column of hero_attribute), then
    /// property name, then value. Values are integers scaled by 100, which GetHeroProperty divides
    /// back down.
    /// </summary>
    private readonly Dictionary<int, Dictionary<int, Dictionary<string, int>>> _heroProperty = new Dictionary<int, Dictionary<int, Dictionary<string, int>>>();

    /// <summary>
    /// Returns the cached inner dictionary itself, not a copy, so a caller that changes it changes
    /// the cache. An unknown hero gets a new empty dictionary and a log entry.
    /// </summary>
    public Dictionary<int, Dictionary<string, int>> GetHeroPropList(int heroid)
    {
        Dictionary<int, Dictionary<string, int>> dictionary = new Dictionary<int, Dictionary<string, int>>();
        if (_heroProperty.ContainsKey(heroid))
        {
            dictionary = _heroProperty[heroid];
        }
        else
        {
            Log.ETag("hero", "未查找到英雄的属性信息,英雄ID：{0}", heroid);
        }

        return dictionary;
    }

    //获取对应属性
    public float GetHeroProperty(int heroId, string attribute)
    {
        int temp = 0;
        if (!_heroProperty.ContainsKey(heroId))
        {
            Log.ETag("hero","cant found the hero property in HeroProperty heroid {0}", heroId);
        }
        else
        {
            Dictionary<int, Dictionary<string, int>> dic = _heroProperty[heroId];
            // Matching is by prefix, not by exact name. The first key in a group that starts with
            // attribute stops that group's scan, even if its value is 0.
            foreach (KeyValuePair<int, Dictionary<string, int>> item in dic)
            {
                foreach (KeyValuePair<string, int> item1 in item.Value)
                {
                    if (item1.Key.StartsWith(attribute))
                    {
                        temp = item1.Value;
                        break;
                    }
                }
                // The outer loop moves on to the next group only while temp is not positive. A
                // zero or negative match can therefore still be replaced by a match in a later
                // group.
                if (temp > 0)
                {
                    break;
                }

            }
        }

        // Example: a stored value of 1250 comes back as 12.5f. A missing hero or no matching key
        // gives 0f.
        return temp * 0.01f; //int 后面两位表示小数
    }
    //获取对应属性
    /// <summary>
    /// A hero's value of a property, in the group hero_attribute gives the property; 0 when the
    /// property has no group there.
    /// </summary>
    public int HaveCurrentPre(int heroId, string propName)
    {
        // The final true argument is passed straight to ConfigMgr. The int.Parse below needs the
        // type column to hold a number.
        string type = ConfigMgr.Instance.getValue(propName, "type", "hero_attribute", true);
        if (string.IsNullOrEmpty(type))
        {
            return 0;
        }
        return HaveCurrentPre(heroId, propName, int.Parse(type));
    }

    /// <summary>
    /// Unlike GetHeroProperty, this needs an exact key match inside the given type group, and it
    /// returns the raw value, still scaled by 100.
    /// </summary>
    public int HaveCurrentPre(int heroId, string propName, int propType)
    {
        int temp = 0;

        // Hero ID 0 returns 0 straight away without logging. GetHeroIDByPosID uses 0 to mean "no
        // hero".
        if (heroId == 0)
        {
            return temp;
        }

        if (!_heroProperty.ContainsKey(heroId))
        {
            Log.ETag("hero","cant found the prop in heroproperty heroid {0}", heroId);
        }
        else
        {
            Dictionary<int, Dictionary<string, int>> dic = _heroProperty[heroId];
            if (dic.ContainsKey(propType) && dic[propType].ContainsKey(propName))
            {
                temp = dic[propType][propName];
            }
        }

        return temp;
    }

    #endregion

    #region 英雄位置
    /// <summary>
    /// 根据英雄所在城池，区分列表
    /// </summary>
    public void SplitHeroByCityId()
    {
        // The map is rebuilt from scratch each time, so it only ever reflects the current
        // heroGroup. An empty heroGroup leaves it empty and logs an error.
        HeroGroupForCity.Clear();

        if (heroGroup.Count > 0)
        {
            for (int i = 0; i < heroGroup.Count; i++)
            {

                if (!HeroGroupForCity.ContainsKey((int)heroGroup[i].heroCity))
                {
                    HeroGroupForCity.Add((int)heroGroup[i].heroCity, new List<HeroInfo>());
                }

                // Heroes keep their heroGroup order inside each city list. Called after
                // SortBigToLittle, each city list is therefore also ordered from highest level to
                // lowest.
                HeroGroupForCity[(int)heroGroup[i].heroCity].Add(heroGroup[i]);

            }

        }
        else
        {
            Debug.LogError("英雄列表无数据！");
        }
    }

    /// <summary>
    /// 冒泡排序 英雄Lv 大到小
    /// </summary>
    /// <param name="sourch"></param>
    public void SortBigToLittle(List<HeroInfo> sourch)
    {
        for (int i = 0; i < sourch.Count - 1; i++)
        {
            for (int j = 0; j < (sourch.Count - 1 - i); j++)
            {
                // Swaps only when the later hero's level is strictly higher, so heroes with equal
                // levels keep their relative order. Example: levels [3,5,5,1] become [5,5,3,1]
                // after the passes.
                if (sourch[j].heroLevel < sourch[j + 1].heroLevel)
                {
                    HeroInfo t = sourch[j];
                    sourch[j] = sourch[j + 1];
                    sourch[j + 1] = t;

                }

            }

        }

    }

    #endregion

    #region 代码判断方法

    /// <summary>
    /// 根据英雄状态ID 返回对应文本
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public string GetStateStrByState(int state)
    {
        // Any state outside 1–7 returns this fixed fallback text rather than a localized string.
        string stateStr = "未知状态";
        switch (state)
        {
            case 1:
                stateStr = I18N.T("hero_19");
                break;
            case 2:
                stateStr = I18N.T("hero_20");
                break;
            case 3:
            // Captured (3) and Prison (7) share the same display text.
            case 7:
                stateStr = I18N.T("hero_6");
                break;
            case 4:
                stateStr = I18N.T("hero_9");
                break;
            case 5:
                stateStr = I18N.T("hero_21");
                break;
            case 6: //故乡
                stateStr = I18N.T("hero_33");
                break;
        }

        return stateStr;
    }

    public string GetPosByState(HeroInfo info)
    {
        int _state = info.heroState;
        // Only Warpath and Gather produce a coordinate. Every other state returns an empty string.
        if (_state == 4 || _state == (int)HeroState.Free)
            return string.Empty;
        else if (_state == (int)HeroState.Warpath || _state == (int)HeroState.Gather)
        {
            try
            {
                // heroPos is used as the march bar ID inside the current castle. Any failure while
                // looking it up or reading Target is reported and turns into an empty string.
                marchinfo _marchinfo = DataMgr.Instance.GetCitymarchBarInfoByID(DataMgr.CCastleGuid, (int)info.heroPos).MarchBarInfo;
                // The result has the form "K:<kingdom> X:<x> Y:<y>", built from the current
                // kingdom ID and the march target.
                return string.Format("K:{0} X:{1} Y:{2}", DataMgr.CKingID, _marchinfo.Target.x, _marchinfo.Target.y);
            }
            catch (Exception e)
            {
                GalveniaSDK.ReportException(e, "GetPosByState " + e.Message);
                return string.Empty;
            }
        }
        else if (_state == (int)HeroState.Captured)
        {
            return string.Empty;
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// 功能调用默认英雄设置
    /// </summary>
    /// <param name="functype"></param>
    /// <returns></returns>
    public HeroInfo GetDefaultHeroForFunc(CommonHeroChoise functype)
    {
        int index = (int)functype;

        Dictionary<string, Dictionary<string, string>> _hero_choice = ConfigMgr.Instance.getTable("hero_choice");
        if (_hero_choice.ContainsKey(index.ToString()))
        {

            // The "default" column holds a job position, and int.Parse needs it to be numeric. The
            // hero is chosen in this order: first the free hero that holds that job; otherwise the
            // first free hero in heroGroup order, which after the list response is the
            // highest-level free hero; if none is free, null.
            int defaultJob = int.Parse(_hero_choice[index.ToString()]["default"]);

            foreach (var item in Instance.heroGroup)
            {
                // heroJob stores uint values, so the config value is cast before the Contains
                // check.
                if (item.heroJob.Contains((uint)defaultJob))
                {
                    SavedefaultHero = item;
                    if (item.heroState == (int)HeroState.Free)
                        return item;
                }
            }

            foreach (var item in Instance.heroGroup)
            {

                if (item.heroState == (int)HeroState.Free) //1是空闲状态
                    return item;
            }

            if (SavedefaultHero != null && SavedefaultHero.heroState == (int)HeroState.Free)
                return SavedefaultHero;
        }
        else
        {
            UnityEngine.Debug.LogError("hero_choice 表中无此选择类型：" + functype);
            return null;
        }

        return null;//找不到没有空闲状态的英雄
    }
    #endregion

    #region 有id查询方法


    /// <summary>
    /// Returns the first hero, in heroGroup order, whose job list contains PosID. Returns 0 when no
    /// hero holds that position.
    /// </summary>
    public int GetHeroIDByPosID(int PosID)
    {
        for (int i = 0; i < heroGroup.Count; i++)
        {
            for (int j = 0; j < heroGroup[i].heroJob.Count; j++)
            {
                if (heroGroup[i].heroJob[j] == PosID)
                {
                    return (int)heroGroup[i].heroID;
                }
            }
        }

        return 0; //没有找到
    }

    public string GetHeroIconQuality(int HeroID)
    {
        string quality = "position_yellow";
        return quality;
    }

    /// <summary>
    /// 获取英雄头像框
    /// </summary>
    /// <param name="herofaceId"></param>
    /// <param name="Type"></param>
    /// <returns></returns>
    public string ShowHeroIcon(int herofaceId, int Type = 1)
    {
        string icon = string.Empty;

        // Type 1 selects the "icon" column and type 2 selects the "half" column. Any other type
        // logs an error and returns an empty string. A missing avatar row returns a fixed marker
        // text rather than an empty string.
        Dictionary<string, string> herofaceData = ConfigMgr.Instance.getLine(herofaceId, "hero_avatar");

        if (herofaceData == null)
            icon = "NoKey in HeroAvataTableData";
        else if (Type == 1)
            icon = herofaceData["icon"];
        else if (Type == 2)
            icon = herofaceData["half"];
        else
            UnityEngine.Debug.LogError("No find Type :" + Type);

        return icon;
    }

    public int GetHeroLvByHeroID(int heroID)
    {
        // The loop does not stop at a match, so if two entries share an ID, the later one's level
        // wins. -1 means the hero was not found, and UpdateLv feeds that value into its point
        // calculation.
        int heroLv = -1;
        for (int i = 0; i < heroGroup.Count; i++)
        {
            if (heroGroup[i].heroID == heroID)
            {
                heroLv = heroGroup[i].heroLevel;
            }
        }

        return heroLv;
    }
    #endregion

    #region Public 方法

    protected void Awake()
    {
        // Each Awake overwrites Instance, so the most recently woken component is the one reached
        // through Instance.
        Instance = this;
    }

    

    protected void OnDestroy()
    {
        Instance = null;
    }


    /// <summary>
    /// 获取英雄列表
    /// </summary>
    public void Send_c2s_get_hero_request()
    {
        var request_data = new byte[] { };
        var requestdata = new c2s_get_hero_request()
        {
            reverce = "{}",
        };
        // The empty array above is replaced here. The request carries only the literal "{}"
        // payload.
        request_data = Serialize.GetProtocolBuffer(requestdata);
        NetMgr.Instance.SendMessageToGameSvr(NetMessageCode.c2s_get_hero_request, request_data);
    }

    public void s2c_get_hero_response(byte[] msg)
    {

        var recieve_data = Serialize.Gamelogic_Deserialize<s2c_get_hero_response>(msg);

        // Clear, fill, sort, then split. SplitHeroByCityId relies on the sorted list, and the
        // per-hero requests below read the refreshed entries.
        heroGroup.Clear();
        heroGroup.AddRange(recieve_data.heroList);
        SortBigToLittle(heroGroup);
        SplitHeroByCityId();

        if (heroGroup.Count > 0)
        {
            for (int i = 0; i < heroGroup.Count; ++i)
            {
                ReqHeroProperty((int)heroGroup[i].heroID);
                ReqHeroEquip((int)heroGroup[i].heroID);
                // Seeding the level cache here sets the baseline that UpdateLv later compares
                // against to detect a level-up.
                SetOrUpdateLeroLv((int)heroGroup[i].heroID, heroGroup[i].heroLevel, (int)heroGroup[i].heroExp);
                EventSysteam.RaiseHeroInfoChanged(heroGroup[i]);
            }

            EventSysteam.RaiseHeroListChanged();
        }
        else
        {
            Log.ETag("hero","heroGroup count is 0");
        }
        // Runs even when the list is empty. In that case ReqHeroSkill's loop simply sends nothing.
        ReqHeroSkill();
    }

    public void ReqHeroEquip(int heroid)
    {
        var request = new c2s_get_hero_equip_request
        {
            heroid = (uint)heroid
        };
        var data = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr(NetMessageCode.c2s_get_hero_equip_request, data);
    }

    public void RespHeroEquip(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_get_hero_equip_response>(msg);

        // The list received replaces whatever was cached for this hero, including slots that are
        // now empty.
        EquipmentGroupInHeroBody[resp.heroid] = resp.equiplist;
        for (int i = 0,imax = resp.equiplist.Count; i < imax; i++)
        {
            if (resp.equiplist[i].equip != null)
            {
                // Raised once per filled slot with the equipped item's ID. Slots with no equipment
                // raise nothing.
                EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, NetMessageCode.s2c_get_hero_equip_response, (int)resp.equiplist[i].equip.item_id);
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<List<EquipData>>(EventNameDefine.EveRespHeroEquip, resp.equiplist));
        // While a guide is running, the per-hero notify is held back. The broader EveRespHeroEquip
        // event above is still dispatched.
        if (!GuideMgr.Instance.IsGuideing)
        {
            EventSysteam.RaiseNotifyHeroEquipList(resp.heroid);
        }
    }

    /// <summary>
    /// 请求装备
    /// </summary>
    /// <param name="heroid"></param>
    /// <param name="instId"></param>
    /// <param name="pos">位置</param>
    public void ReqPutOnEquip(int heroid, int instId, int pos)
    {
        var request = new c2s_put_on_equip_request
           {
               heroid = (uint)heroid,
               equipid = (uint)instId,
               pos = (uint)pos,
           };
        byte[] message = Serialize.GetProtocolBuffer(request);
        // RespPutOnEquip is passed as the reply callback for this request.
        NetMgr.Instance.SendMessageToGameSvr(NetMessageCode.c2s_put_on_equip_request, message, RespPutOnEquip);
    }

    private void RespPutOnEquip(byte[] msg)
    {
        var type = Serialize.Gamelogic_Deserialize<s2c_put_on_equip_response>(msg);

        if (type.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("hero_36"));

            // The refresh uses CurrentHeroID, not the heroid that was sent. The selected hero must
            // therefore be the one being equipped.
            ReqHeroProperty(CurrentHeroID);
            ReqHeroEquip(CurrentHeroID);

            EquipChangeData data = default(EquipChangeData);
            var datachange = data;
            datachange.State = EquipState.On;
            datachange.equipId = type.equipid;
            datachange.Pos = type.pos;
            data = datachange;
          
            // The event carries the server's equipment ID and slot position, taken from the
            // response rather than the request.
            EventMgr.Instance.DispatchEvent(new CoreEvent<EquipChangeData>(EventNameDefine.EquipChange, data));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null,type.error_id);
        }
    }

    public void ReqTakeOffEquip(int heroid, int pos)
    {
        var request = new c2s_take_off_equip_request
        {
            heroid = (uint)heroid,
            pos = (uint)pos,
        };
        byte[] message = Serialize.GetProtocolBuffer(request);
        // RespTakeOffEquip is passed as the reply callback. Its event carries only the slot
        // position, with no equipment ID.
        NetMgr.Instance.SendMessageToGameSvr(NetMessageCode.c2s_take_off_equip_request, message, RespTakeOffEquip);
    }

    private void RespTakeOffEquip(byte[] msg)
    {

        var type = Serialize.Gamelogic_Deserialize<s2c_take_off_equip_response>(msg);

        if (type.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("hero_37"));

            ItemMgr.Instance.ReqPlayerItems(ItemMgr.ItemType.equipment); //  背包中有装备的改变 ---  两个地方管理一个数据表 1. 请求背包数据 2.装备穿戴数据  不能重复请求  不然数据会错乱

            // As with put-on, the property and equipment refresh targets CurrentHeroID rather than
            // the heroid in the request.
            ReqHeroProperty(CurrentHeroID);
            ReqHeroEquip(CurrentHeroID);
          
            EquipChangeData data = default(EquipChangeData);
            var datachange = data;
            datachange.State = EquipState.Off;
            datachange.Pos = type.pos;
            data = datachange;
          
            EventMgr.Instance.DispatchEvent(new CoreEvent<EquipChangeData>(EventNameDefine.EquipChange, data));

        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null,type.error_id);
        }
    }

    /// <summary>
    /// 任职英雄
    /// </summary>
    /// <param name="heroid"></param>
    /// <param name="jobpos"></param>
    public void ReqSetHeroJob(int heroid, List<int> jobpos)
    {
        // Only heroid is placed in the request.
        var request = new c2s_set_herojob_request
        {
            heroid = (uint)heroid
        };
        var message = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr(NetMessageCode.c2s_set_herojob_request, message, RespSetHeroJob);
    }

    private void RespSetHeroJob(byte[] msg)
    {


        var resp = Serialize.Gamelogic_Deserialize<s2c_set_herojob_response>(msg);
        if (resp.error_id == 0)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_21"));
            EventSysteam.RaiseSetJobSuccess(resp.heroid);
            // A successful job change reloads the whole hero list, which again triggers every
            // per-hero request in s2c_get_hero_response.
            Send_c2s_get_hero_request();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null,resp.error_id);
        }

    }

    public void ReqHeroProperty(int heroid) //  有英雄属性变化时请求
    {
        var request = new c2s_hero_property_request
        {
            heroid = (uint)heroid
        };
        byte[] message = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr(NetMessageCode.c2s_hero_property_request, message);
    }

    public void UpdateHeroProperty(int heroId, List<EquipProperty> propList)
    {

        // A new map is built on every call, so properties missing from propList are dropped rather
        // than kept from before.
        Dictionary<int, Dictionary<string, int>> dictionary = new Dictionary<int, Dictionary<string, int>>();//刷新过的属性组

        if (propList == null || propList.Count == 0)
        {
            Log.ETag("hero","英雄的属性列表为空");
        }
        else
        {
            for (int i = 0, imax = propList.Count; i < imax; i++)
            {
                var kvpair = propList[i];//  优化避免数据多调用属性

                // propertytype is the row key in hero_attribute. Properties with no config row are
                // skipped silently.
                Dictionary<string, string> dic = ConfigMgr.Instance.getLine(kvpair.propertytype, "hero_attribute",true);
                if (dic == null) { continue; }

                int type = int.Parse(dic["type"]);
                if (!dictionary.ContainsKey(type))
                {
                    dictionary[type] = new Dictionary<string, int>();
                }
                // Add throws if the same propertytype appears twice in one response.
                dictionary[type].Add(kvpair.propertytype, kvpair.value);
            }
        }


        if (_heroProperty.ContainsKey(heroId))
        {
            // Clearing the old inner map before replacing it also empties any reference a caller
            // got earlier from GetHeroPropList.
            _heroProperty[heroId].Clear();
            _heroProperty[heroId] = dictionary;
        }
        else
        {
            _heroProperty[heroId] = dictionary;
        }
        // Dispatched even when propList was empty, so listeners also see the hero's properties
        // being reset to nothing.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventNameDefine.EveUpdateHeroProperty, heroId));

    }


    public void RespHeroProperty(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_hero_property_response>(msg);
        UpdateHeroProperty(resp.heroid, resp.hero_property);
    }

    public void UpdateExtend(int heroId, string extend)
    {
        for (int i = 0; i < heroGroup.Count; i++)
        {
            if (heroGroup[i].heroID == heroId)
            {
                heroGroup[i].extend = extend;
            }
        }
        // Only the city list keyed by the current castle is updated. Copies in other city lists
        // are left as they are.
        if (HeroGroupForCity.ContainsKey(DataMgr.CCastleGuid))
        {
            for (int i = 0; i < HeroGroupForCity[DataMgr.CCastleGuid].Count; i++)
            {
                if (HeroGroupForCity[DataMgr.CCastleGuid][i].heroID == heroId)
                {
                    HeroGroupForCity[DataMgr.CCastleGuid][i].extend = extend;
                }
            }
        }
    }

    public void UpdateLv(int heroId, int heroLv)
    {
        if (HeroLvGroup.ContainsKey(heroId))
        {
            // The level-up notice appears only when the hero already has a level-cache entry and
            // the new level is strictly higher.
            if (heroLv > HeroLvGroup[heroId].heroLV)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("hero_levelup"));
            }
            HeroLvGroup[heroId].heroLV = heroLv;
        }

        for (int i = 0; i < heroGroup.Count; i++)
        {
            if (heroGroup[i].heroID == heroId)
            {
                heroGroup[i].heroLevel = heroLv;
            }
        }
        if (HeroGroupForCity.ContainsKey(DataMgr.CCastleGuid))
        {
            for (int i = 0; i < HeroGroupForCity[DataMgr.CCastleGuid].Count; i++)
            {
                if (HeroGroupForCity[DataMgr.CCastleGuid][i].heroID == heroId)
                {
                    HeroGroupForCity[DataMgr.CCastleGuid][i].heroLevel = heroLv;
                }
            }
        }

        // Uses the currently selected hero, not heroId. Example: level 10 with skillNumAll 7 gives
        // 3 points. If the selected hero is not in heroGroup, the level is -1, so with skillNumAll
        // at 0 or above the result is negative and no event is raised.
        addPointNum = GetHeroLvByHeroID(CurrentHeroID) - skillNumAll;

        // Also fires at exactly 0 spare points.
        if (addPointNum >= 0)
        {
            EventSysteam.Raises_Res_skillPointButton();
        }
    }

    public void UpdateExpLv(int heroID, int exp)
    {
        if (HeroLvGroup.ContainsKey(heroID))
        {
            HeroLvGroup[heroID].exp = exp;
        }
    }

    public void SetOrUpdateLeroLv(int heroId, int heroLv, int exp)
    {
        // Creates the cache entry on first sight, then always overwrites both level and exp.
        if (!HeroLvGroup.ContainsKey(heroId))
        {
            HeroLvGroup[heroId] = new HeroLV();
        }

        HeroLvGroup[heroId].heroLV = heroLv;
        HeroLvGroup[heroId].exp = exp;
    }
    #endregion

    #region 英雄技能
    private void ReqHeroSkill()
    {
        for (int i = 0; i < heroGroup.Count; i++)
        {
            // Each hero gets one attribute request for its three skill slots. The answers are
            // expected to arrive through UpdateHeroSkill, one call per slot.
            NetMgr.Instance.SendAttrRequest(DataMgr.CCastleGuid, DataMgr.Instance.UserData.UserId, heroGroup[i].heroID, new int[] { (int)PropNamesDefine.skill_pos_1,
                (int)PropNamesDefine.skill_pos_2, (int)PropNamesDefine.skill_pos_3 });
        }
    }

    public void UpdateHeroSkill(int heroId, int skillPos, string jsonSkill)
    {
        // The JSON must hold skillID, skillPoint and isEffect as numeric values. A null result or
        // a null skillID returns without changing anything.
        var _heroSkill = LitJson.JsonMapper.ToObject(jsonSkill);
        if (_heroSkill == null || _heroSkill["skillID"] == null)
            return;

        int skillID = int.Parse(_heroSkill["skillID"].ToString());
        int skillPoint = int.Parse(_heroSkill["skillPoint"].ToString());
        int isEffect = int.Parse(_heroSkill["isEffect"].ToString());

        // A skillID of 0 leaves any skill already cached for that slot in place and raises no
        // event.
        if (skillID != 0)
        {
            temp.skillID = skillID;
            temp.skillPoint = skillPoint;
            temp.isEffect = isEffect;

            if (skillGroupByHeroID.ContainsKey(heroId))
            {
                if (skillGroupByHeroID[heroId].ContainsKey(skillPos))
                {
                    // temp is a struct, so each store puts an independent copy into the
                    // dictionary. Reusing the field for the next call does not change entries
                    // already stored.
                    skillGroupByHeroID[heroId][skillPos] = temp;
                }
                else
                {
                    skillGroupByHeroID[heroId].Add(skillPos, temp);
                }
            }
            else
            {
                Dictionary<int, skillStruct> _skillDic = new Dictionary<int, skillStruct>();
                _skillDic.Add(skillPos, temp);
                skillGroupByHeroID.Add(heroId, _skillDic);
            }
            EventSysteam.RaisesUptateSkill();
        }
    }


    /// <summary>
    /// Maps hero ID to skill slot position to skill data. Entries are only added or overwritten,
    /// never removed.
    /// </summary>
    public Dictionary<int, Dictionary<int, skillStruct>> skillGroupByHeroID = new Dictionary<int, Dictionary<int, skillStruct>>();
    /// <summary>
    /// 当前选中技能ID
    /// </summary>
    public int CurSelectSkillID = 0;

    public int CurSend_SkillPos = 0;


    public int changeSelectSkillID = 0;

    public struct skillStruct
    {
        public int skillID;
        public int skillPoint;
        public int isEffect;
    }

    public int skillNumAll = 0;//技能总数
    public int addPointNum = 0;//当前可加点数
    public bool isParticularComeInSkillUI = false;
    public List<int> skillIDGroup = new List<int>();//当前选中头像技能列表
    /// <summary>
    /// Scratch value that UpdateHeroSkill fills before copying it into skillGroupByHeroID.
    /// </summary>
    skillStruct temp;//中间转换

    public string CurSelectSkillIconRes = string.Empty;
    public string SelectSkillIconRes = string.Empty;
    public string CurSelectSkillName = string.Empty;
    public string SelectSkillSkillName = string.Empty;
    #endregion

    public void c2s_hero_add_skillpoint_request(int heroid, int SkillPos)
    {
        byte[] request_data = null;
        var requestdata = new c2s_hero_add_skillpoint_request
        {
            heroid = (uint)heroid,
            hero_skillID = (uint)SkillPos,
        };
        request_data = Serialize.GetProtocolBuffer(requestdata);
        NetMgr.Instance.SendMessageToGameSvr(NetMessageCode.c2s_hero_add_skillpoint_request, request_data, s2c_hero_add_skillpoint_response);
        // Records which slot the request targeted. The response handler below does not read it.
        CurSend_SkillPos = SkillPos;
    }

    public void s2c_hero_add_skillpoint_response(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_hero_add_skillpoint_response>(msg);

        //如果发送失败错误信息提示

        if (resp.error_id != 0)
        {
            // A failure shows a dialog containing the server error ID. Neither outcome changes
            // cached skill data here.
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_47"), "error_id：", resp.error_id));
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("hero_32"));
        }
    }


    public bool IsMainMoreIn = false;
    public bool IsPlayerInfoIn = false;

}
