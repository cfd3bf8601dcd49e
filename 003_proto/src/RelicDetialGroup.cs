/// <summary>
/// 
///    圣柜开启之后的详情界面的圣物套装区域
/// 
/// </summary>

using System;
using System.Collections.Generic;
using UnityEngine;


public class RelicDetailGroup : RelicDetailBase
{
    /// <summary>
    /// This description label is shown in this section and filled with the set title in Init.
    /// </summary>
    private UILabel _lblTitle;

    /// <summary>
    /// Raised after the section has destroyed itself because the set countdown ended.
    /// </summary>
    public Action OnDispose;

    /// <summary>
    /// Slot i shows relic position i+1; only position 2 carries the set countdown.
    /// </summary>
    private readonly RelicItem[] _relicItems = new RelicItem[3];

    public RelicDetailGroup(Transform prefab, Transform parent)
        : base(prefab, parent)
    {
        _lblTitle = Finder.GetElement<UILabel>("Lbl_desc");
        if (_lblTitle)
            _lblTitle.transform.SetActive(true);
    }

    /// <summary>
    /// Any countdown end removes the whole section; the sender, which is the slot's info, is not
    /// used.
    /// </summary>
    void OnRelicTickOver(object sender, EventArgs args)
    {
        Destroy();
    }

    private void Destroy()
    {
        // The object is destroyed first and the grid repositioned second, so the grid lays out
        // without this section before OnDispose runs.
        Trans.DestroyImmediateObj();

        var grid = Parent.GetComponent<UIGrid>();
        if (grid != null)
            grid.Reposition();

        if (OnDispose != null)
            OnDispose();
    }

    public void Init()
    {
        Log.I("relic","{0} begin Init",GetType().Name);
        // Each early exit logs the end marker, so every begin log has a matching end log.
        if (Trans == null)
        {
            Log.I("relic","{0} end Init",GetType().Name);
            return;
        }
        var cinfo = DataMgr.CurCastleInfo;
        if (cinfo == null)
        {
            Log.I("relic","{0} end Init",GetType().Name);
            return;
        }
        var relicsTrans = this.Trans.Find("relics");
        if (relicsTrans == null)
        {
            Log.I("relic","{0} end Init",GetType().Name);
            return;
        }
        var posInfos = cinfo.RelicData.OblationRelics;
        // One remaining time is shared by the whole set and is read once, before the slots are
        // built.
        int leftTime = cinfo.RelicData.GetRelicGroupTime();
        // 处理右侧装备圣物的栏
        for (int i = 0, imax = relicsTrans.childCount; i < imax; i++)
        {
            var trans = relicsTrans.GetChild(i);
            _relicItems[i] = new RelicItem(trans);
            _relicItems[i].OnTickOver += OnRelicTickOver;
            int pos = i+1;
            var info = posInfos.Find(x=>x.relic_pos == pos);
            _relicItems[i].SetInfo(info);
            // SetTime must follow SetInfo: SetInfo looks up the timer label and hides it, then
            // SetTime shows it and starts counting. As a result only the middle slot displays the
            // set time.
            if (pos == 2)
            {
                _relicItems[i].SetTime(leftTime);
            }
        }
        // 套装的详情的文字说明
        int _grade = cinfo.RelicData.GetRelicGroupLevel();
        string _field = cinfo.RelicData.RelicGroupField;
        if (_lblTitle)
            _lblTitle.text = cinfo.RelicData.GetRelicGroupTitle();

        #region  增益
        var attrDict = new List<KeyValuePair<string, float>>();
        // The config value must be key:integer pairs split by ';', with parentheses stripped. Each
        // segment needs a ':' and an integer part, or the index or int.Parse throws.
        string attrs = ConfigMgr.Instance.getValue(_grade, _field, "relic_com_attribute");

        attrs = attrs.Replace("(", string.Empty).Replace(")", string.Empty);

        string[] attrArr = attrs.Split(';');
        for (int i = 0, imax = attrArr.Length; i < imax; ++i)
        {
            string[] values = attrArr[i].Split(':');
            string key = values[0];
            // Values whose attribute type is "2" are divided by 100, then every value is
            // multiplied by Relic_Attr_Add. For example, "(a:25;b:300)" with only a of type 2 and
            // a factor of 1.5 gives a = 0.375 and b = 450.
            string isPercent = ConfigMgr.Instance.getValue(key, "type", "attribute", true);
            float value = int.Parse(values[1]);
            if (isPercent.Equals("2"))
                value *= 0.01f;
            KeyValuePair<string, float> attr =
                new KeyValuePair<string, float>(key, value * cinfo.BuffAttri.Relic_Attr_Add);
            attrDict.Add(attr);
        }
        #endregion
        var attributes = RelicsDataMgr.Instance.GetAllAttri(attrDict);
        #region 圣物增益
        UIGrid grid = Trans.Find("view").GetComponent<UIGrid>();
        var keyList = new List<string>(attributes.Keys);
        // 圣物增益带来的增益
        UIWidget Widget = grid.GetComponent<UIWidget>();
        for (int i = 0, imax = keyList.Count; i < imax; ++i)
        {
            string _key = keyList[i];
            // The RelicsAttri template is filled and cloned for each key, and the grid widget's
            // bottom ends up anchored 24 units under the last row.
            RelicsAttri.text = string.Format(I18N.T(_key), attributes[_key]);
            Transform tmp = RelicsAttri.transform.InstantiateObj();
            tmp.SetParent(grid.transform, false);
            tmp.gameObject.SetActive(true);
            Widget.bottomAnchor.Set(tmp, 0, -24);
        }
        // Rows are positioned before the anchors are refreshed, grid widget first and then Bg.
        grid.Reposition();
        Widget.UpdateAnchors();
        Widget = Trans.Find("Bg").GetComponent<UIWidget>();
        Widget.UpdateAnchors();
        #endregion
        // The name label is set last inside try/catch, so a missing Lbl_name only logs an error
        // after the rest of the section is built.
        try
        {
            Trans.Find("Lbl_name").GetComponent<UILabel>().text = I18N.T("relic_40");
        }
        catch (Exception e)
        {
            Log.ETag("relic","exception msg {0}",e.Message);
        }
        Log.I("relic","{0} end Init",GetType().Name);
    }

    // 详情界面右侧单个装备圣物
    protected class RelicItem
    {
        readonly Transform _trans;
        UILabel timer;
        Transform relicsInfo;
        UserRelicPosInfo _info;
        public RelicItem(Transform trans)
        {
            _trans = trans;
        }

        public event EventHandler OnTickOver;

        public void SetInfo(UserRelicPosInfo info)
        {
            _info = info;
            relicsInfo = _trans.Find("relics");

            Transform Lock = _trans.Find("Lock");
            // The lock shows only when the position has no entry; clicking it posts the relic_35
            // notice.
            Lock.gameObject.SetActive(info == null);
            UIEventListener.Get(Lock).onClick = delegate
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("relic_35"));
            };
            timer = _trans.Find("Lbl_time").GetComponent<UILabel>();
            relicsInfo.gameObject.SetActive(info != null && info.this_id != 0);
            if (info != null && info.this_id != 0)
            {
                Log.I("relic","relicDetailGroup SetInfo pos {0} this_id {1}", info.relic_pos, info.this_id);
                int relicId = info.RelicId;
                UISprite icon = relicsInfo.Find("Icon").GetComponent<UISprite>();
                UISprite icon_bg = relicsInfo.Find("Icon_box").GetComponent<UISprite>();
                // The frame follows the relic's level, while the icon is looked up through the
                // relic's type in relic_type.
                icon_bg.spriteName = RelicsDataMgr.Instance.GetQuality(ConfigMgr.Instance.getValue(relicId, "level", "relic_attribute"));
                // 通过圣物id查询对应的类型
                string type = ConfigMgr.Instance.getValue(relicId, "type", "relic_attribute");
                // 根据类型查找对应的图片
                string iconName = ConfigMgr.Instance.getValue(type, "icon", "relic_type", true);
                icon.spriteName = iconName;
                timer.text = string.Empty;
                Log.I("relic", "complete relicDetailGroup SetInfo pos {0} this_id {1}", info.relic_pos, info.this_id);
            }
            // Every slot's timer is hidden here, whether or not it holds a relic. SetTime relies
            // on the timer lookup above.
            if (timer)
                timer.gameObject.SetActive(false);
        }

        /// <summary>
        /// Counts the captured time down by one per call. With time 2 it shows 2, then 1, then at 0
        /// hides the relic and timer, raises OnTickOver with the slot's info as sender, and returns
        /// false.
        /// </summary>
        public void SetTime(int time)
        {
            timer.gameObject.SetActive(true);
            TimerMgr.Instance.AddTimer(() =>
                {
                    if (!timer)
                        return false;
                    if (time <= 0)
                    {
                        relicsInfo.gameObject.SetActive(false);
                        timer.gameObject.SetActive(false);
                        if (OnTickOver != null)
                            OnTickOver(_info, null);
                        return false;
                    }
                    timer.text = string.Format(I18N.T("relic_41"),UIUsefulTool.FormatTimeStr(time));
                    --time;
                    return true;
                });
        }
    };
}


/// <summary>
/// 圣柜开启后的详情界面  人口收获
/// </summary>
public class RelicDetailPopulationOutput
{
    readonly Transform _trans;
    readonly UserCastleInfo _cinfo;

    /// <summary>
    /// Built the same way as the gold section: clone, parent, then read the current castle once.
    /// </summary>
    public RelicDetailPopulationOutput(Transform prefab, Transform parent)
    {
        _trans = prefab.InstantiateObj();
        if (_trans == null)
        {
            Log.ETag("relic","函数名:CreateGoldOutput,预制克隆失败");
            return;
        }
        _trans.SetParent(parent, false);
        _cinfo = DataMgr.CurCastleInfo;
    }

    /// <summary>
    /// There is no _trans check here, so Init needs the clone to have succeeded.
    /// </summary>
    public void Init()
    {
        _trans.Find("Lbl_name").GetComponent<UILabel>().text = I18N.T("relic_22");
        _trans.Find("Black/Label").GetComponent<UILabel>().text = I18N.T("relic_23");
        _trans.Find("Btn/Lbl_info").GetComponent<UILabel>().text = I18N.T("relic_25");
        UpOutputPopulation();
        UIButton getGold = _trans.Find("Btn").GetComponent<UIButton>();
        UILabel outputLabel = _trans.Find("Lbl_2").GetComponent<UILabel>();
        TimerMgr.Instance.AddTimer(
        () =>
        {
            if (!outputLabel)
                return false;
            // Refreshes the collectable population each tick, and the button is usable only from 1
            // up.
            long awardGold = _cinfo.Res_OutputPopulation.CurrentNum;
            getGold.isEnabled = (awardGold >= 1);
            outputLabel.text = string.Format(I18N.T("relic_24"), awardGold);
            return true;
        });

        getGold.onClick.Add(new EventDelegate(
        () =>
        {
            // The button is disabled on press; the next tick enables it again while the amount
            // stays at least 1.
            getGold.isEnabled = false;
            RelicsDataMgr.Instance.GetRelicAward(DataMgr.CCastleGuid, 11);
        }));
    }

    public void UpOutputPopulation()
    {
        UILabel lbl_num = _trans.Find("Lbl_1").GetComponent<UILabel>();
        lbl_num.text = string.Format(I18N.T("mail_72"), _cinfo.Res_OutputPopulation.OutputNum);
    }
}
