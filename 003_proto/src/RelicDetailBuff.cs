/*
 * Builds the buff section of the relic detail view: three equipped-relic slots with countdowns,
 * and one label row for each combined bonus those relics give. Init must run after construction.
 * When a slot's countdown ends, its relic leaves the castle's oblation list. Once all three slots
 * read zero, the section destroys itself, re-lays out the parent grid and raises OnDispose.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 圣物详情界面Buff 栏做的东西
/// </summary>

public class RelicDetailBuff : RelicDetailBase
{
    public Action OnDispose;

    /// <summary>
    /// Index i holds the slot for relic position i+1, and the all-expired check reads all three
    /// entries.
    /// </summary>
    readonly RelicItem[] _relicItems = new RelicItem[3];
    public RelicDetailBuff(Transform prefab, Transform parent)
        :base(prefab,parent)
    {
        var lbl_desc = Finder.GetElement<UILabel>("Lbl_desc");
        if (lbl_desc)
            lbl_desc.transform.SetActive(false);
    }

    /// <summary>
    /// The sender must be the RelicItem itself. Empty slots never set LeftTime, so they stay at 0
    /// and count as expired. For example, one occupied slot reaching 0 next to two empty slots
    /// tears the section down at once.
    /// </summary>
    void OnRelicTickOver(object sender, EventArgs args)
    {
        RelicItem relicItem = sender as RelicItem;
        if(relicItem==null)
        {
            Log.ETag("relic","sender is not type of RelicItem");
            return;
        }
        UserCastleInfo cinfo = DataMgr.CurCastleInfo;
        if (cinfo == null) return;
        // This runs for every finished slot before the all-expired test, so the data drops the
        // relic even while other slots are still counting.
        cinfo.RelicData.RemoveOblationRelic(relicItem.Info);
        if (_relicItems[0].LeftTime <= 0 &&
            _relicItems[1].LeftTime <= 0 &&
            _relicItems[2].LeftTime <= 0)
        {
            Trans.DestroyImmediateObj();

            var grid = Parent.GetComponent<UIGrid>();
            if (grid != null)
                grid.Reposition();

            if (OnDispose != null)
                OnDispose();
        }
    }

    public void Init()
    {
        Log.I("relic","begin relicDetailBuff init");
        var cinfo = DataMgr.CurCastleInfo;
        if (cinfo == null)
        {
            Log.I("relic", "end relicDetailBuff init");
            return;
        }
        Trans.Find("Lbl_name").GetComponent<UILabel>().text = I18N.T("relic_17");
        var relicsTrans = this.Trans.Find("relics");
        UIGrid grid = Trans.Find("view").GetComponent<UIGrid>();
        var posInfos = cinfo.RelicData.OblationRelics;
        // 处理右侧装备圣物的栏
        for (int i = 0, imax = relicsTrans.childCount; i < imax; i++)
        {
            var trans = relicsTrans.GetChild(i);
            _relicItems[i] = new RelicItem(trans);
            _relicItems[i].OnTickOver += OnRelicTickOver;
            // Child order maps to position, so child 0 is position 1. A position with no entry
            // gives null info, which SetInfo shows as locked.
            int pos = i+1;
            var info = posInfos.Find(x=>x.relic_pos == pos);
            _relicItems[i].SetInfo(info);
        }
        #region 外部增益说明
        var attrDict = new List<KeyValuePair<string, float>>();
        for (int i = 0, imax = posInfos.Count; i < imax; i++)
        {
            var tmp = posInfos[i];
            // Only slots holding a relic add attributes, and each is passed the castle's
            // Relic_Attr_Add value.
            if (tmp.RelicId > 0)
                attrDict.AddRange(tmp.GetCommonAttribute(cinfo.BuffAttri.Relic_Attr_Add));
        }

        var attrs = RelicsDataMgr.Instance.GetAllAttri(attrDict);
        var keyList = new List<string>(attrs.Keys);
        // 圣物增益带来的增益
        UIWidget Widget = grid.GetComponent<UIWidget>();
        for (int i = 0, imax = keyList.Count; i < imax; ++i)
        {
            string _key = keyList[i];
            // RelicsAttri acts as a template: its text is set and then it is cloned. Each clone
            // keeps the text for its own key, while the template is overwritten on the next pass.
            RelicsAttri.text = string.Format(I18N.T(_key), attrs[_key]);
            Transform tmp = RelicsAttri.transform.InstantiateObj();
            tmp.SetParent(grid.transform, false);
            tmp.gameObject.SetActive(true);
            // Re-anchoring the grid widget's bottom to each new row leaves it anchored 24 units
            // under the last row once the loop ends.
            Widget.bottomAnchor.Set(tmp, 0, -24);
        }
        grid.Reposition();
        Widget.UpdateAnchors();
        Widget = Trans.Find("Bg").GetComponent<UIWidget>();
        Widget.UpdateAnchors();
        #endregion
        Log.I("relic", "end relicDetailBuff init");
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

        public int LeftTime
        {
            get;
            private set;
        }

        public UserRelicPosInfo Info
        {
            get { return _info; }
        }

        public void SetInfo(UserRelicPosInfo info)
        {
            _info = info;
            relicsInfo = _trans.Find("relics");

            Transform Lock = _trans.Find("Lock");
            // The lock shows only for a position with no entry at all; clicking it posts the
            // relic_35 notice.
            Lock.gameObject.SetActive(info == null);
            UIEventListener.Get(Lock).onClick = delegate
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("relic_35"));
            };

            timer = _trans.Find("Lbl_time").GetComponent<UILabel>();
            // An entry whose this_id is 0 hides the icon and leaves the timer text blank, with the
            // lock still off.
            relicsInfo.gameObject.SetActive(info != null&&info.this_id!=0);
            timer.gameObject.SetActive(true);
            if (info != null && info.this_id != 0)
            {
                Log.I("relic", "SetInfo this_id {0}", info.this_id);
                int relicId = info.RelicId;
                UISprite icon = relicsInfo.Find("Icon").GetComponent<UISprite>();
                UISprite icon_bg = relicsInfo.Find("Icon_box").GetComponent<UISprite>();
                icon.spriteName = ConfigMgr.Instance.getValue(relicId, "icon", "relic_attribute");
                icon_bg.spriteName = RelicsDataMgr.Instance.GetQuality(ConfigMgr.Instance.getValue(relicId, "level", "relic_attribute"));

                // Trace with LeftTime 2: the first tick shows 2, the second shows 1, and the third
                // finds 0, hides the relic and timer, raises OnTickOver and returns false. If the
                // label was destroyed earlier, the callback returns false without raising
                // anything.
                LeftTime = info.GetRelicsTime();
                TimerMgr.Instance.AddTimer(() =>
                {
                    if (timer == null || LeftTime <= 0)
                    {
                        if (timer)
                        {
                            relicsInfo.gameObject.SetActive(false);
                            timer.gameObject.SetActive(false);
                            if (OnTickOver != null)
                                OnTickOver(this, null);
                        }                        
                        return false;
                    }
                    timer.text = UIUsefulTool.FormatTimeStr(LeftTime);
                    --LeftTime;
                    return true;
                });
                Log.I("relic", "complete setinfo this_id {0}", info.this_id);
            }
            else
            {
                timer.text = string.Empty;
            }
        }
    }
};
