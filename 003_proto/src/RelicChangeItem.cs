/*
 * Shows one relic slot. The highest cloister level is read once when the slot is built, and Init
 * then draws the slot as locked, empty or filled from that level and the slot's position info.
 * Only unlocked slots wire their button, and a click raises ClickItem with the slot's Pos.
 */
using DG.Tweening;
using proto.new_message;
using UnityEngine;

public class RelicChangeItem : UiComponent
{
    public event IntHandler ClickItem;

    /// <summary>
    /// Cached at construction, so a cloister upgrade is not seen by later Init calls on this
    /// instance.
    /// </summary>
    private readonly int _cloisterLv;

    public RelicChangeItem(Transform trans) : base(trans)
    {
        _cloisterLv = DataMgr.CurCastleInfo.BuildData.GetHighestLvByBuildType(BuildingType.btype_cloister);
    }

    private void ClickCircle()
    {
        // Sends Pos as the int argument so listeners know which slot was pressed.
        if (null != ClickItem) ClickItem(this, Pos);
    }

    public int Pos { get; set; }

    /// <summary>
    /// 0 means the unlocked slot holds no relic.
    /// </summary>
    public uint RelicInsId { get; set; }

    public void Init(int needLv, UserRelicPosInfo posInfo)
    {
        Log.I("relic", "{0} begin Init pos {1} this_id {2}", GetType().Name, posInfo.relic_pos, posInfo.this_id);
        Pos = posInfo.relic_pos;

        Transform lockTrans = GetChild("circle_lock");
        Transform iconTrans = GetChild("icon_active");
        Transform add = GetChild("circle_lock/add");
        Transform lockTra = GetChild("circle_lock/lock");

        // Resetting to the locked look first keeps a reused item from showing the previous Init's
        // state.
        iconTrans.gameObject.SetActive(false);
        lockTrans.gameObject.SetActive(true);
        add.gameObject.SetActive(false);
        lockTra.gameObject.SetActive(true);
        // When the cloister is too low, this call returns before wiring the button, so it leaves
        // the lock shown.
        if (needLv > _cloisterLv)
        {
            Log.I("relic", "cloister level not enough need {0} current {1}", needLv, _cloisterLv);
            return;
        }

        UISprite icon = this.GetElement<UISprite>("icon_active/relicsIcon");
        UISprite quality = this.GetElement<UISprite>("icon_active/box_quality");
        UIButton btn = this.GetElement<UIButton>("circle");
        SetButtonClickEvent(btn, ClickCircle);

        // 未装备
        if (posInfo.this_id == 0)
        {
            add.gameObject.SetActive(true);
            lockTra.gameObject.SetActive(false);
            RelicInsId = 0;
            return;
        }
        RelicInsId = posInfo.this_id;
        iconTrans.gameObject.SetActive(true);
        lockTrans.gameObject.SetActive(false);

        int id = posInfo.RelicId;
        // A RelicId of 0, or empty icon or level config, leaves the sprites as they were.
        if (id != 0)
        {
            string iconName = ConfigMgr.Instance.getValue(id, "icon", "relic_attribute");
            if (!string.IsNullOrEmpty(iconName))
            {
                icon.spriteName = iconName;
            }
            string levelStr = ConfigMgr.Instance.getValue(id, "level", "relic_attribute");
            if (!string.IsNullOrEmpty(levelStr))
            {
                quality.spriteName = RelicsDataMgr.Instance.GetQuality(levelStr);
            }
        }
        Log.I("relic", "{0} end Init pos {1} this_id {2}", GetType().Name, posInfo.relic_pos, posInfo.this_id);
    }
}
