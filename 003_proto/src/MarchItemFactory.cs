/*
 * Builds the rows of a march list. MarchItemFactory picks a row class from the march's MType, and
 * the two mass-related row classes here fill their row in DoInit from the BaseBar's MarchBarInfo.
 * Each DoInit sets the top text: the troop kind title, the army size with group separators, and
 * the kingdom and coordinate position. It then starts the time bar at width 498 and wires or hides
 * four buttons under "Btns". Which row class a staying mass march gets depends on whether the
 * current user launched the mass.
 */
using UnityEngine;

/// <summary>
/// Row for a march heading to join a mass: check and move act on the march itself, the fourth
/// button opens the mass by massId, and the first button is hidden.
/// </summary>
public class MarchJoinMassGoItem : MarchItemBase
{
    public MarchJoinMassGoItem(Transform transform, BaseBar minfo)
        : base(transform, minfo)
    {

    }

    protected override void DoInit()
    {
        var marchInfo = Minfo.MarchBarInfo;

        string tit = UIUsefulTool.Get_Army_Dis_By_Type(marchInfo.MType, 0);
        // The N0 format groups thousands with no decimals, so 12500 shows as 12,500 under a
        // culture using commas.
        string str_num = string.Format("{0}{1:N0}", I18N.T("union_157"), marchInfo.GetArmyNum());
        string posStr = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(marchInfo.Kingdom_id, marchInfo.Target));
        SetItemTopInfo(Trans, marchInfo, tit, str_num, posStr);

        mProgressBar m_progrssBar = GetElement<mProgressBar>("TimBar");
        m_progrssBar.CreatTimeBar(498f, Minfo);

        SetButtonEvent(GetElement<UIButton>("Btns/Btn_2"), I18N.T("march_management_5"), BtnEvent_Check, marchInfo);
        SetButtonEvent(GetElement<UIButton>("Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_Move, marchInfo);

        SetButtonEvent(GetElement<UIButton>("Btns/Btn_4"), I18N.T("29"), BtnEvent_LookMass, marchInfo.massId);
        GetChild(Trans,"Btns/Btn_1").SetActive(false);

        SetProgressBarStyle(1);
    }
}

/// <summary>
/// Row for a mass launched by the current user while it gathers: the first button views the mass,
/// the third goes to it (both by massId), and the other two are hidden.
/// </summary>
public class MarchCreateMassItem : MarchItemBase
{
    public MarchCreateMassItem(Transform transform, BaseBar minfo)
        : base(transform, minfo)
    {

    }

    protected override void DoInit()
    {
        var marchInfo = Minfo.MarchBarInfo;

        string tit = UIUsefulTool.Get_Army_Dis_By_Type(marchInfo.MType, 0);
        string str_num = string.Format("{0}{1:N0}", I18N.T("union_157"), marchInfo.GetArmyNum());
        string posStr = string.Format(I18N.T("march_management_3"), UIUsefulTool.FormatKXYPos(marchInfo.Kingdom_id, marchInfo.Target));
        SetItemTopInfo(Trans, marchInfo, tit, str_num, posStr);

        mProgressBar m_progrssBar = GetElement<mProgressBar>("TimBar");
        m_progrssBar.CreatTimeBar(498f, Minfo);

        SetButtonEvent(GetElement<UIButton>("Btns/Btn_1"), I18N.T("29"), BtnEvent_LookMass, marchInfo.massId);
        GetElement<UIButton>("Btns/Btn_2").gameObject.SetActive(false);

        SetButtonEvent(GetElement<UIButton>("Btns/Btn_3"), I18N.T("march_management_6"), BtnEvent_GotoMass, marchInfo.massId);
        GetElement<UIButton>("Btns/Btn_4").gameObject.SetActive(false);

        // Called only after both hides, unlike the join-mass row, which hides Btn_1 without
        // calling it.
        Repos();
        SetProgressBarStyle(1);
    }
}

public class MarchItemFactory
{
    /// <summary>
    /// Chooses the row class by march type. Each type appears in only one branch, so the check
    /// order does not change the result. binfo must be non-null because MarchBarInfo is read first.
    /// </summary>
    public static IMarchItem CreateMarchItem(Transform trans, BaseBar binfo)
    {
        var marchInfo = binfo.MarchBarInfo;

        if (marchInfo.MType == march_Type.station_go ||
            marchInfo.MType == march_Type.attack_go ||
            marchInfo.MType == march_Type.attack_league_go ||
            marchInfo.MType == march_Type.hero_go ||
            marchInfo.MType == march_Type.resource_go ||
            marchInfo.MType == march_Type.trade_go ||
            marchInfo.MType == march_Type.league_donation_go ||
            marchInfo.MType == march_Type.spy_go ||
            marchInfo.MType == march_Type.transport_res_go ||
            marchInfo.MType == march_Type.transport_army_go ||
            marchInfo.MType == march_Type.league_army_go ||
            marchInfo.MType == march_Type.aid_army_go ||
            marchInfo.MType == march_Type.tribeCastle_go ||
            marchInfo.MType == march_Type.excavate_relic_go ||
            marchInfo.MType == march_Type.zone_attack_go ||
            marchInfo.MType == march_Type.zone_army_go)
        {
            return new MarchGoItem(trans, binfo);
        }
        else if (marchInfo.MType == march_Type.attack_back ||
                marchInfo.MType == march_Type.hero_back ||
                marchInfo.MType == march_Type.mass_back ||
                marchInfo.MType == march_Type.resource_back ||
                marchInfo.MType == march_Type.trade_back ||
				marchInfo.MType == march_Type.station_back ||
                marchInfo.MType == march_Type.tribeCastle_back ||
                marchInfo.MType == march_Type.league_donation_back ||
                marchInfo.MType == march_Type.spy_back ||
                marchInfo.MType == march_Type.transport_res_back ||
                marchInfo.MType == march_Type.transport_army_back ||
                marchInfo.MType == march_Type.league_army_hire ||
                marchInfo.MType == march_Type.hire_tribe_back ||
                marchInfo.MType == march_Type.attack_league_back ||
                marchInfo.MType == march_Type.aid_army_back ||
                marchInfo.MType == march_Type.excavate_relic_back ||
                marchInfo.MType == march_Type.hero_release_back ||
                marchInfo.MType == march_Type.zone_attack_back ||
                marchInfo.MType == march_Type.zone_army_back)
        {
            return new MarchBackItem(trans, binfo);
        }
        else if (marchInfo.MType == march_Type.mass_go)
        {
            return new MarchMassGoItem(trans, binfo);
        }
        else if (marchInfo.MType == march_Type.resource_stay)
        {
            return new MarchResGoItem(trans, binfo);
        }
        else if (marchInfo.MType == march_Type.excavate_relic_stay)
        {
            return new MarchRelicGoItem(trans, binfo);
        }
        else if (marchInfo.MType == march_Type.station_stay ||
                 marchInfo.MType == march_Type.aid_army_stay)
        {
            return new MarchStayItem(trans, binfo);
        }
        else if (marchInfo.MType == march_Type.march_massing_go)
        {
            return new MarchJoinMassGoItem(trans, binfo);
        }
        else if (marchInfo.MType == march_Type.mass_prepare)
        {
            return new MarchPrepareMassItem(trans, binfo);
        }
        else if (marchInfo.MType == march_Type.march_massing_stay)
        {
            if (marchInfo.launchMassUserId == DataMgr.Instance.UserData.UserId)
            {
                return new MarchCreateMassItem(trans, binfo);
            }
            else
            {
                return new MarchMassStayItem(trans, binfo);
            }
        }

        // Any type not listed above falls through to the outbound row, so a row is always
        // returned.
        return new MarchGoItem(trans, binfo);
    }
}
