/*
 * A popup for hiring units out of the barracks entry passed as the open argument. fillContent
 * binds widgets, then CreateArmsData fills in the unit's name, icon, available count, march time
 * and unit price. It also ties the slider and the input box together, so both show one clamped
 * count. That count is limited by castle march capacity, remaining hire capacity and what the
 * player's balance can pay for. Confirming sends a league_army_hire march toward the alliance
 * castle, records the donation in AllianceBarracksData, and closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAllianceHirePop : UIBase
{
    /// <summary>
    /// Name of the popup asset loaded from the ui.ab bundle in Open.
    /// </summary>
    private readonly string UIAssetName = "Employing_unitsPOP";
    /// <summary>
    /// Set by CalculateMarckTimer and passed to the march request when hiring.
    /// </summary>
    private int March_Time;
    //make unit icon
    UISprite headIcon;
    //unit name
    UILabel armsName;
    //the number of arms
    UILabel armsNum;
    //the price of one arms
    UILabel armsPrice;
    //the price need all arms
    UILabel armsNeedPrie;
    //arms slider
    UISlider armSlider;
    //select arms input 
    UIInput armsInput;
    //select arms input label
    UILabel armsInputLabel;
    //btn hire
    UIButton sureHire;
    //already hired arms
    UILabel alreadyHireArms;
    //the number select hire arms
    private long selectNum;
    //remove window
    private Transform black;
    //march timer
    private UILabel marchTimer;
    //march num
    private UILabel marchNum;
    /// <summary>
    /// Current castle info. It supplies MaxMarchCount, the start position of the march and the
    /// castle GUID.
    /// </summary>
    private UserCastleInfo castle;
    /// <summary>
    /// one price
    /// </summary>
    private long price;

    /// <summary>
    /// current price
    /// </summary>
    private long curPrice;

    /// <summary>
    /// once opened data
    /// </summary>
    private AllianceBarracksData.BarracksData barracksData;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }
    protected override void addEventListener()
    {

    }

    protected override void fillContent()
    {
        // Must be read before OnInit and CreateArmsData, which both use barracksData.
        barracksData = GetArgData<AllianceBarracksData.BarracksData>();
        OnInit();
        CreateArmsData();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {

    }

    protected override void afterFillContent()
    {

    }


    public override void Dispose()
    {
       
        base.Dispose();
    }

    #region 默认方法
    /// <summary>
    /// the On init.
    /// </summary>
    private void OnInit()
    {
        headIcon = getElement<UISprite>("Top_info/Icon");
        armsName = getElement<UILabel>("Top_info/Lbl_name");
        armsNum = getElement<UILabel>("Top_info/Lbl_num");
        armsPrice = getElement<UILabel>("Bottom_info/Icon_exploit/Lbl_num");
        armsNeedPrie = getElement<UILabel>("Mid_info/Icon_need/Lbl_num");
        armSlider = getElement<UISlider>("Mid_info/Bar");
        armsInput = getElement<UIInput>("Mid_info/Bg_kuang");
        armsInputLabel = getElement<UILabel>("Mid_info/Bg_kuang/Lbl_num");
        sureHire = getElement<UIButton>("Bottom_info/Btn_Employing");
        marchTimer = getElement<UILabel>("Bottom_info/Btn_Employing/hourglass/Lbl_time");
        alreadyHireArms = getElement<UILabel>("Bottom_info/Icon_forces/Lbl_num");
        black = getElement<Transform>("Bg-black");
        marchNum = getElement<UILabel>("Bottom_info/march/Lbl_num");
        // Tapping the dark background closes the popup. ClickReturnBack reuses this handler.
        UIEventListener.Get(black).onClick = delegate()
        {
            Close();
        };
        sureHire.onClick.Add(new EventDelegate(HireAmrs));
        castle = DataMgr.CurCastleInfo;
        ShowKey();
    }
    private void ShowKey()
    {
        var lbl = getElement<UILabel>("Top_Title");
        lbl.text = I18N.T("march_type_23");
        lbl = getElement<UILabel>("Top_info/Lbl_Thenumberof");
        lbl.text = I18N.T("union_157");
        lbl = getElement<UILabel>("Top_info/Lbl_Thenumberof");
        lbl.text = I18N.T("union_157");
        lbl = getElement<UILabel>("Bottom_info/Icon_exploit/Lbl_forces");
        lbl.text = I18N.T("union_167");
        lbl = getElement<UILabel>("Mid_info/Icon_need/Lbl_Need");
        lbl.text = I18N.T("union_168");
        lbl = getElement<UILabel>("Bottom_info/Icon_forces/Lbl_forces");
        lbl.text = I18N.T("union_hire_4");
        lbl = getElement<UILabel>("Bottom_info/Btn_Employing/Lbl");
        lbl.text = I18N.T("barbarian_12");
        lbl = getElement<UILabel>("Bottom_info/march/Lbl_forces");
        lbl.text = I18N.T("union_192");

    }
    /// <summary>
    /// 创造armsdata
    /// </summary>
    private void CreateArmsData()
    {
        armsName.text = I18N.T(ConfigMgr.Instance.getValue(barracksData.armsId, "key_name", "fight_arms"));
        headIcon.spriteName = ConfigMgr.Instance.getValue(barracksData.armsId, "icon", "fight_arms");
        armsNum.text = string.Format("{0:N0}",barracksData.donateNumber);
        var selnum1 = barracksData.donateNumber;
        CalculateMarckTimer(); 
        // Unit price from the union_army_price config. long.Parse throws if the value is not a
        // whole number.
        price = long.Parse(ConfigMgr.Instance.getValue(barracksData.armsId, "buy", "union_army_price"));
        
        // The balance that the total price is checked against in both clamp methods.
        curPrice = DataMgr.Instance.UserData.AllianceExplotit;

        // Starts at the full donated count, clamped. Example: donateNumber 500, MaxMarchCount 300,
        // curHire 900, maxHire 1000, price 2, balance 1000. March capacity gives 300, hire
        // capacity gives 100, and the cost of 200 is affordable, so the count is 100 and the
        // slider sits at 0.2.
        selectNum = GetMinArmy(barracksData.donateNumber);
        armSlider.value = selectNum*1f / selnum1;
        //slider change event
        armSlider.onChange.Add(new EventDelegate(delegate
        {
            selectNum = UIUsefulTool.ConvertFloatToInt(armSlider.value * selnum1);
            selectNum = GetMinArmy(selectNum);
            armSlider.value = selectNum * 1f / selnum1;
            armsInput.value = selectNum.ToString();
        }));

        //the input ecent
        armsInput.onChange.Add(new EventDelegate(delegate
        {
            long result;
            if (long.TryParse(armsInput.value, out result))
            {
                result = result <= selnum1 ? result : selnum1;
                result = GetMinArmyAndSetColor(result);
                armsPrice.text = string.Format("{0:N0}/{1:N0}", price * result, curPrice);
                marchNum.text = string.Format("{0:N0}/{1:N0}", result, castle.MaxMarchCount);

                alreadyHireArms.text = string.Format("{0:N0}/{1:N0}",
                    AllianceBarracksData.Instance.hireData.curHire + result,
                    AllianceBarracksData.Instance.hireData.maxHire);
                armsInput.value = result.ToString();
                armSlider.value = result * 1f / selnum1;
                sureHire.isEnabled = result > 0;
            }
        }));
    }

    /// <summary>
    /// Calculates the march timer.
    /// </summary>
    private void CalculateMarckTimer()
    {
        List<int> arms =  new List<int>();
        arms.Add(barracksData.armsId);
        castle = DataMgr.CurCastleInfo;
        int SpeedRate = March_Time_Compute.Get_March_Speed_Gain(0, march_Type.league_army_go);
        int MarchTime = March_Time_Compute.Get_March_Speed_Time(SpeedRate, 0, arms, march_Type.league_army_go, castle.Pos, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos);
        marchTimer.text = UIUsefulTool.FormatTimeStr(MarchTime);
        March_Time = MarchTime;
    }

    /// <summary>
    /// Gets the minimum army.
    /// </summary>
    /// <returns>The minimum army.</returns>
    /// <param name="select">Select.</param>
    private long GetMinArmyAndSetColor(long select)
    {
        marchNum.color = Color.white;
        if (select >= castle.MaxMarchCount)
        {
            select = castle.MaxMarchCount;
            marchNum.color = Color.green;
        }
        alreadyHireArms.color = Color.white;
        if (select + AllianceBarracksData.Instance.hireData.curHire >= AllianceBarracksData.Instance.hireData.maxHire)
        {
            select = AllianceBarracksData.Instance.hireData.maxHire - AllianceBarracksData.Instance.hireData.curHire;
            alreadyHireArms.color = Color.green;
        }
        armsPrice.color = Color.white;
        if (select * price >= curPrice)
        {
            // Integer division rounds down: a balance of 1000 at price 3 gives 333.
            select = curPrice / price;
            armsPrice.color = Color.green;
        }

        return select;
    }

    /// <summary>
    /// Gets the minimum army.
    /// </summary>
    /// <returns>The minimum army.</returns>
    /// <param name="select">Select.</param>
    private long GetMinArmy(long select)
    {
        if (select >= castle.MaxMarchCount)
        {
            select = castle.MaxMarchCount;
        }

        if (select + AllianceBarracksData.Instance.hireData.curHire >= AllianceBarracksData.Instance.hireData.maxHire)
        {
            select = AllianceBarracksData.Instance.hireData.maxHire - AllianceBarracksData.Instance.hireData.curHire;
        }
        if (select * price >= curPrice)
        {
            select = curPrice / price;
        }
        return select;
    }

    /// <summary>
    /// 雇佣军队
    /// </summary>
    void HireAmrs()
    {
        // Checks run in order: no castle, count zero or below, no free march bar, then count above
        // march capacity. The first one that fails stops the hire with a message.
        if (castle == null)
            return;
        List<Army_Info> mlist = new List<Army_Info>();
        Army_Info m = new Army_Info();
        m.AID = barracksData.armsId;
        m.ACount = (int)(selectNum);
        mlist.Add(m);
        if (mlist.Count == 0 || selectNum <= 0)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_59"));
            return;
        }
        if (DataMgr.Instance.HasNotFreeMarchBar())
        {
            UIMgr.Instance.ShowNotHaveEnoughArmy();
            return;
        }
        if (selectNum > castle.MaxMarchCount)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_61"));
            return;
        }
        marchinfo army = new marchinfo();
        army.Target = DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos;
        army.HeroID = 0;
        army.Alist = mlist;
        army.MType = march_Type.league_army_hire;
        // The castle id is set before the march request is sent.
        DataMgr.CastleId = castle.GUID;
        C2S.ProtoKingdomMgr.Send_march_Request(army, March_Time);
        // The donation is recorded on the client only after the request is sent, and the popup
        // then closes.
        AllianceBarracksData.Instance.UpDonateNun = true;
        AllianceBarracksData.Instance.ClientDonateArms = new AllianceBarracksData.DonateArms()
        {
            armsId = barracksData.armsId,
            armsNumber = (int)selectNum
        };
        Close();
    }

    public override void ClickReturnBack()
    {
        // Fires the background click handler directly, which closes the popup.
        UIEventListener.Get(black).onClick();
    }

    #endregion



}
