/*
 * Builds the gold-output section of the relic detail view from a cloned prefab. Init fills the
 * fixed labels and shows OutputNum, then starts a timer that refreshes the collectable amount and
 * enables the button only from 1 up. A press disables the button and requests the award for the
 * current castle.
 */
using UnityEngine;

public class RelicDetailGoldOutput
{
    readonly Transform _trans;
    readonly UserCastleInfo _cinfo;
    public RelicDetailGoldOutput(Transform prefab, Transform parent)
    {
        _trans = prefab.InstantiateObj();
        // If the clone fails, _trans stays null and Init returns without doing anything.
        if (_trans == null)
        {
            Log.ETag("relic","函数名:CreateGoldOutput,预制克隆失败");
            return;
        }
        _trans.SetParent(parent, false);
        _cinfo = DataMgr.CurCastleInfo;
    }

    public void Init()
    {
        if (_trans == null)
            return;
        _trans.Find("Lbl_name").GetComponent<UILabel>().text = I18N.T("relic_18");
        _trans.Find("Black/Label").GetComponent<UILabel>().text = I18N.T("relic_19");
        _trans.Find("Btn/Lbl_info").GetComponent<UILabel>().text = I18N.T("relic_21");
        UpOutputGold();
        UIButton getGold = _trans.Find("Btn").GetComponent<UIButton>();
        UILabel outputLabel = _trans.Find("Lbl_2").GetComponent<UILabel>();
        TimerMgr.Instance.AddTimer(
        () =>
            {
                // The refresh stops once the label has been destroyed with the view.
                if (!outputLabel)
                    return false;
                long awardGold = _cinfo.Res_OutputGold.CurrentNum;
                getGold.isEnabled = (awardGold >= 1);
                outputLabel.text = string.Format(I18N.T("relic_20"), awardGold);
                return true;
            });

        getGold.onClick.Add(new EventDelegate(
        () =>
            {
                // The button is disabled at once; the next tick enables it again if the amount is
                // still at least 1.
                getGold.isEnabled = false;
                RelicsDataMgr.Instance.GetRelicAward(DataMgr.CCastleGuid, 6);
            }));
    }

    public void UpOutputGold()
    {
        UILabel _lblGold = _trans.Find("Lbl_1").GetComponent<UILabel>();
        _lblGold.text = string.Format(I18N.T("mail_71"), _cinfo.Res_OutputGold.OutputNum);
    }
}
