/*
 * Shows one candidate relic for a chosen slot. Init allows the pick only when no relic in another
 * slot shares its "type2" and it is not already in this slot. It also sets up the tip, icon,
 * quality and a per-second countdown. On a click, OnClickRelic decides; if it returns true, a
 * shared fly object copies the sprites and animates. It grows to 1.5 and moves to local x 0 in
 * 0.15s, waits 0.3s, then shrinks back and moves to local y 345 in 0.1s. After that the selection
 * mark shows and OnRelicAnimationComplete receives the pending position info.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;
using DG.Tweening;

public class RelicChangeReadyItem : UiComponent
{
    /// <summary>
    /// Called only after the full fly animation ends, with the same info OnClickRelic approved.
    /// </summary>
    public Action<UserRelicPosInfo> OnRelicAnimationComplete;

    /// <summary>
    /// Returning true accepts the pick and starts the animation; false only logs.
    /// </summary>
    public Func<UserRelicPosInfo, bool> OnClickRelic;

    private readonly Transform _selectIcon;
    private readonly UISprite _sprIcon;
    private readonly UISprite _sprQuality;
    private readonly Transform _selectRelics;

    /// <summary>
    /// Holds the mark shown by the last finished selection, so it can be hidden before a new one
    /// appears.
    /// </summary>
    Transform _curSelectIcon;
    /// <summary>
    /// Built in Init from the target slot's position and this candidate's instance id; ClickRelic
    /// relies on Init having run.
    /// </summary>
    private UserRelicPosInfo _selectRelic;
    private Transform _flyRelics;
    Transform _relicsTrans;

    public RelicChangeReadyItem(Transform trans) : base(trans)
    {
        _selectIcon = GetChild("Icon_sel");
        _selectRelics = GetChild("Icon_bg");

        _sprIcon = this.GetElement<UISprite>("Icon");
        _sprQuality = this.GetElement<UISprite>("Icon_box");
    }

    private void ClickRelic()
    {
        if (null == OnClickRelic)
        {
            Log.ETag("relic", "please set OnClickRelic");
            return;
        }

        if (OnClickRelic(_selectRelic))
        {
            // The flight starts from this candidate's background so it appears to leave the list.
            _relicsTrans.position = _selectRelics.position;
            this.GetElement<UISprite>(_relicsTrans, "Icon").spriteName = _sprIcon.spriteName;
            this.GetElement<UISprite>(_relicsTrans, "Icon_box").spriteName = _sprQuality.spriteName;
            _flyRelics.gameObject.SetActive(true);
            _relicsTrans.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.15f).SetEase(Ease.Linear);
            _relicsTrans.DOLocalMoveX(0f, 0.15f).SetEase(Ease.Linear).OnComplete(OnRelicScaleComplete);
        }
        else
        {
            Log.I("relic", "cant select the relic");
        }
    }

    private void OnRelicScaleComplete()
    {
        TimerMgr.Instance.AddTimer(() =>
        {
            // The unity bool check is false once the object is destroyed, for example when the
            // panel closed during the 0.3s wait. Returning false ends the timer, as in
            // CreateRelicsTimer where true keeps it going.
            if (!_relicsTrans)
            {
                return false;
            }
            _relicsTrans.DOScale(Vector3.one, 0.1f).SetEase(Ease.Linear);
            _relicsTrans.DOLocalMoveY(345f, 0.1f).SetEase(Ease.Linear).OnComplete(OnRelicMoveYComplete);
            return false;
        }, 0.3f);
    }

    private void OnRelicMoveYComplete()
    {
        // If the fly object is gone, nothing is shown and the completion callback is not raised.
        if (_flyRelics)
        {
            if (_curSelectIcon)
            {
                _curSelectIcon.gameObject.SetActive(false);
            }

            _flyRelics.gameObject.SetActive(false);
            _selectIcon.gameObject.SetActive(true);

            if (null != OnRelicAnimationComplete)
            {
                OnRelicAnimationComplete(_selectRelic);
            }

            _curSelectIcon = _selectIcon;
        }
    }

    public void Init(RelicChangeItem relicChangeItem, CityRelicInfo relicInfo, Transform flyRelics, Action<RelicChangeReadyItem> onTimeOut)
    {
        var cInfo = DataMgr.CurCastleInfo;
        if (null == cInfo) return;


        _flyRelics = flyRelics;
        _relicsTrans = GetChild(_flyRelics, "relics");
        // Relics worn in other slots; the target slot is excluded so replacing its own relic is
        // not blocked by itself.
        List<UserRelicPosInfo> wear = cInfo.RelicData.OblationRelics.FindAll(x => x.relic_pos != relicChangeItem.Pos && x.this_id != 0);

        _selectIcon.gameObject.SetActive(false);
        
        _selectRelic = new UserRelicPosInfo(relicChangeItem.Pos, relicInfo.this_id);
        string tipsType = ConfigMgr.Instance.getValue((int)relicInfo.relic_id, "type2", "relic_attribute");
    
        UserRelicPosInfo old = wear.Find(x =>
        {
            int relicId = x.RelicId;
            string type2 = ConfigMgr.Instance.getValue(relicId, "type2", "relic_attribute");
            return tipsType.Equals(type2);
        });
        // A blocked candidate shows a notice on click and a black icon instead of starting the
        // animation.
        if (null == old && relicChangeItem.RelicInsId != relicInfo.this_id)
        {
            UIEventListener.Get(_selectRelics).onClick = ClickRelic;
        }
        else
        {
            UIEventListener.Get(_selectRelics).onClick = () =>
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("relic_36"), false);
            };
            _sprIcon.color = Color.black;
        }

        // The press tip appears above the item: the screen x is forced to 0 and y is raised by 55.
        UIEventListener.Get(_selectRelics).onPress = (go, state) =>
        {
            Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x = 0;
            tipsPostion.y += 55;
            UIMgr.Instance.ExplainTips(GetAttribute((int) relicInfo.relic_id), state, tipsPostion,
                TipDirection.Bottom2Top, true);
        };

        string iconName = ConfigMgr.Instance.getValue((int) relicInfo.relic_id, "icon", "relic_attribute");
        _sprIcon.spriteName = iconName;

        string i = ConfigMgr.Instance.getValue((int)relicInfo.relic_id, "level", "relic_attribute");
        _sprQuality.spriteName = RelicsDataMgr.Instance.GetQuality(i);

        UILabel relicsTimer = this.GetElement<UILabel>("Lbl_time");
        CreateRelicsTimer(relicsTimer, RelicsDataMgr.Instance.GetRelicsTimer((int)relicInfo.this_id), onTimeOut);
    }

    /// <summary>
    /// Builds the tip text: a header such as "[type]nameLv.3", then one line per common attribute
    /// at level 1. Type codes 1 to 3 become localized names; other codes appear raw.
    /// </summary>
    private string GetAttribute(int id)
    {
        var data = ConfigMgr.Instance.getLine(id, "relic_attribute");
        string name = I18N.T(data["name"]);
        string type = data["type"];
        switch (type)
        {
            case "1":
                type = I18N.T("relic_type_war");
                break;
            case "2":
                type = I18N.T("relic_type_boom");
                break;
            case "3":
                type = I18N.T("relic_type_blessing");
                break;
        }
        string level = data["level"];
        var builder = new System.Text.StringBuilder();
        builder.Append(string.Format("[{0}]{1}Lv.{2}\r\n", type, name, level));
        var common = UserRelicPosInfo.GetCommonAttribute(id, 1);
        for (int i = 0, length = common.Count; i < length; i++)
        {
            if (i > 0)
            {
                builder.Append("\r\n");
            }
            builder.Append(string.Format(I18N.T(common[i].Key), common[i].Value));
        }
        return builder.ToString();
    }

    private void CreateRelicsTimer(UILabel relicsTimer, int timer, Action<RelicChangeReadyItem> onTimeOut)
    {
        // The label shows timer and then counts down; with timer 2 it shows 2, 1, 0, then the next
        // tick calls onTimeOut once and stops. A destroyed label stops it without the callback.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (!relicsTimer || timer < 0)
            {
                if (relicsTimer && null != onTimeOut)
                {
                    onTimeOut(this);
                }
                return false;
            }
            else
            {
                relicsTimer.text = UIUsefulTool.FormatTimeStr(timer);
                timer--;
                return true;
            }
        }, 0, 1.0f);
    }

    public override void Dispose()
    {
        base.Dispose();
        // Destroys this item's own object after base cleanup, so the list does not need to remove
        // it separately.
        if (transform)
        {
            UnityEngine.UnityEngineExtends.DestroyImmediateObj(transform);
        }
    }
}
