/*
 * Drives the set panel on the main screen: three slots for positions 1, 2 and 3 (sun, moon, star)
 * and a set countdown. SetInfo routes an entry to its slot by relic_pos, then rechecks the set.
 * Only when all three slots are valid does a countdown run and the set title show; otherwise the
 * idle text and colour return. SetDefault stops the countdown and blanks every slot, and _timerId
 * keeps at most one countdown alive.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主界面上套装详情的说明（也可以说是圣柜界面）
/// </summary>
public class RelicGroup
{
    private readonly UILabel _title;

    private readonly UILabel _time;

    private readonly UILabel _desc;

    private readonly GameObjectFinder _finder;

    private readonly RelicItem _sun;//太阳

    private readonly RelicItem _moon;//月亮

    private readonly RelicItem _star;//星星

    readonly GameObjectEvent _event = new GameObjectEvent();

    /// <summary>
    /// 定时器的ID
    /// </summary>
    private int _timerId = -1;

    public RelicGroup(Transform group)
    {
        _finder = new GameObjectFinder(group);

        _title = _finder.GetElement<UILabel>("bg_box/Lbl_name");

        _time = _finder.GetElement<UILabel>("Lbl_time");
        // This idle colour comes back whenever the set becomes incomplete; white is used while
        // counting.
        _time.overflowMethod = UILabel.Overflow.ResizeFreely;
        _time.color = new Color(252f / 255f, 255f / 255f, 201f / 255f);

        _desc = _finder.GetElement<UILabel>("Lbl_desc");
        if (_desc)
            _desc.text = string.Empty;

        _sun = new RelicItem(_finder.GetChild("relicsSun"), 1);
        _moon = new RelicItem(_finder.GetChild("relicsMoon"), 2);
        _star = new RelicItem(_finder.GetChild("relicsStar"), 3);

        var tipTrans = _finder.GetChild("bg_box/Tips");
        _event.SetButtonPressEvent(tipTrans, PressTip);
    }

    /// <summary>
    /// True only when all three slots exist and each holds a relic with a non-zero config id.
    /// </summary>
    public bool Valid
    {
        get
        {
            bool isValid = false;
            if (_sun == null ||
                _moon == null ||
                _star == null)
            {
                return isValid;
            }
            isValid = _sun.Valid && _moon.Valid && _star.Valid;
            return isValid;
        }
    }

    void PressTip(GameObject go, bool status)
    {
        // The tip position is the button's screen position shifted -25 in x and +10 in y, and the
        // press state is passed straight through.
        var pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
        pos.x = pos.x - 25f;
        pos.y = pos.y + 10f;
        UIMgr.Instance.ExplainTips(I18N.T("relic_com_tips"), status, pos, TipDirection.Rb2Lt);
    }



    public void Init()
    {
        _finder.Trans.SetActive(true);
        _title.text = I18N.T("relic_38");
    }

    /// <summary>
    /// Stops the countdown and hides every slot's sprites, with each lock set from the cloister
    /// level.
    /// </summary>
    public void SetDefault()
    {
        RemoveTimer();
        _time.text = I18N.T("relic_39");
        _sun.SetDefault();
        _moon.SetDefault();
        _star.SetDefault();
    }

    private void RemoveTimer()
    {
        if (_timerId != -1)
        {
            TimerMgr.Instance.RemoveTimer(_timerId);
            _timerId = -1;
        }
    }

    /// <summary>
    /// 检查是否要开启计时器
    /// </summary>
    private void CheckTimer()
    {
        bool validity = Valid;
        // Any earlier countdown is removed first, so repeated SetInfo calls never leave two
        // timers writing to the same label, and an incomplete set keeps none.
        RemoveTimer();
        if (validity)
        {
            // 装备了套装
            int leftTime = DataMgr.CurCastleInfo.RelicData.GetRelicGroupTime();
            if (_time)
                _time.color = Color.white;
            _timerId = TimerMgr.Instance.AddTimer(
                () =>
                {
                    if (_time == null)
                    {
                        return false;
                    }
                    // The text is written before the zero test, so 0 is the last value shown. With
                    // 3 left, the label reads 3, 2, 1, 0 and then the callback returns false.
                    _time.text = string.Format(I18N.T("relic_41"), UIUsefulTool.FormatTimeStr(leftTime));
                    if (leftTime <= 0)
                    {
                        return false;
                    }
                    --leftTime;
                    return true;
                },
                    0f,
                    1f,
                    0f);
            // 套装等级显示
            if (_desc)
            {
                _desc.text = DataMgr.CurCastleInfo.RelicData.GetRelicGroupTitle();
            }
        }
        else
        {
            if (_desc)
                _desc.text = string.Empty;
            if (_time)
                _time.color = new Color(252f / 255f, 255f / 255f, 201f / 255f);
            _time.text = I18N.T("relic_39");
        }
    }

    public void SetInfo(UserRelicPosInfo info)
    {
        // Positions other than 1 to 3 change no slot but still recheck the set.
        switch (info.relic_pos)
        {
            case 1:
                // 1 位置
                _sun.SetInfo(info);
                break;
            case 2:
                _moon.SetInfo(info);
                break;
            case 3:
                _star.SetInfo(info);
                break;
        }
        CheckTimer();
    }

    protected class RelicItem
    {
        private readonly UISprite _rare;

        private readonly UISprite _icon;

        private readonly Transform _lock;

        private bool _valid = false;

        private int _pos;

        private int _relicId;

        public RelicItem(Transform relic, int pos)
        {
            _rare = relic.FindChild("Icon_box").GetComponent<UISprite>();
            _icon = relic.Find("Icon").GetComponent<UISprite>();
            _lock = relic.Find("Icon_lock");
            _pos = pos;
        }
        public bool Valid
        {
            get
            {
                return _valid;
            }
        }

        public void SetDefault()
        {
            _rare.gameObject.SetActive(false);
            _icon.gameObject.SetActive(false);
            int buildLv = DataMgr.CurCastleInfo.BuildData.GetHighestBuildLv(BuildingType.btype_cloister);

            // UnlockPosLevelData is indexed by position 1 to 3. For example, a needed level of 10
            // against a highest cloister level of 8 shows the lock.
            _lock.SetActive(DataMgr.Instance.UnlockPosLevelData[_pos] > buildLv);
            _valid = false;
        }

        public void SetInfo(UserRelicPosInfo info)
        {
            // _relicId holds the instance id, which is mapped below to the config id that picks
            // the sprites.
            _relicId = (int)info.this_id;
            _rare.gameObject.SetActive(true);
            _icon.gameObject.SetActive(true);
            _lock.SetActive(false);
            UserCastleInfo cinfo = DataMgr.CurCastleInfo;
            // Without castle data the sprites are shown, but their names and _valid stay
            // unchanged.
            if (cinfo == null)
                return;
            int id = cinfo.RelicData.GetRelicId(_relicId);
            if (id != 0)
            {
                Dictionary<string, string> attr = ConfigMgr.Instance.getLine(id + string.Empty, "relic_attribute", true);
                if (attr != null)
                {
                    string type = attr["type"];
                    string level = attr["level"];
                    // The frame sprite name is built from the config level; for example, level 3
                    // gives shengwu_icon_bg3.
                    _rare.spriteName = string.Format("shengwu_icon_bg{0}", level);
                    _icon.spriteName = ConfigMgr.Instance.getValue(type, "icon", "relic_type", true);
                }
                // _valid is set even when the config line is missing, as long as the config id is
                // non-zero.
                _valid = true;
            }

        }
    };
}
