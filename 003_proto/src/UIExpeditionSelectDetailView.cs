/*
 * Shows the popup for sending an already stationed march onward: hero, army list, speed bonus and
 * travel time, plus the player's count of one required item. Open loads the popup asset, and
 * fillContent fills it from a march_pre_info whose MarchInfo is a marchinfo. The march button
 * needs at least one of that item in the bag and may ask for confirmation at high-level relic
 * points. It then sends the march through the controller, and the view closes when
 * EXPEDITION_MARCH is broadcast. Item updates arrive through NotifyItemUpdata2 while the view is
 * listening.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIExpeditionSelectDetailView : UIBase
{
    private const int ItemId = 43202;

    private UISprite heroFace;
    private UILabel heroName;
    private UILabel heroLblPower;
    private UILabel heroPower;
    private UILabel heroLevel;
    private Transform heroLevelBg;
    private UIGrid grid;
    private Transform prefab;
    private UILabel lblTime;
    private UILabel lblBuff;
    private UILabel lblItem;

    private int _marchTime;
    private march_pre_info pInfo;
    private int curItemCount;
    private UIButton btn;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata,data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Battle_poptwo");

    }

    protected override void fillContent()
    {
        base.fillContent();
        pInfo = GetArgData<march_pre_info>();
        Transform mask = getChild("Bg-black");
        UIEventListener.Get(mask).onClick = () => { CloseWindow(); };
        getElement<UILabel>("Top_Title").text = I18N.T("march_continue_4");

        lblItem = getElement<UILabel>("Icon/Lbl");
        // lblItem must be found before UpdateItemCount below writes to it.
        InitMarchBtn();
        InitHeroInfo();
        InitArmyInfo();

        curItemCount = ItemMgr.Instance.GetHaveCountByItemID_Bag(ItemId);
        // A change of 0 just renders the count read from the bag.
        UpdateItemCount(ItemId, 0);
    }

    private void InitArmyInfo()
    {
        grid = getElement<UIGrid>("ListPanel/Grid");
        prefab = getChild("Item");

        getElement<UILabel>("Info_title/Lbl_name").text = I18N.T("March_Army_Detail_1");
        getElement<UILabel>("Info_title/Lbl_num").text = I18N.T("mail_6_3");

        var  info = pInfo.MarchInfo as marchinfo;

        if (info.Alist != null && info.Alist.Count > 0)
        {
            var list = info.Alist;
            Transform item = null;
            for (int i = 0, max = list.Count; i < max; i++)
            {
                // One row per army entry; a failed clone is logged and skipped, and an empty or
                // missing list leaves the grid untouched.
                item = UnityEngineExtends.InstantiateObj(prefab);

                if (item == null)
                {
                    Log.E("预制克隆失败");
                    continue;
                }

                SetInfo(item, list[i]);

                UIUsefulTool.SetGridChild(item, grid.transform, true);
            }

            // Repositions after all rows are added, then resets the scroll view so the list starts
            // at its first row.
            grid.Reposition();
            grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    private void InitHeroInfo()
    {
        heroFace = getElement<UISprite>("Top_info/Icon");
        heroName = getElement<UILabel>("Top_info/Lbl_name");
        heroLblPower = getElement<UILabel>("Top_info/Lbl_power");
        heroPower = getElement<UILabel>("Top_info/Lbl_power2");
        heroLevel = getElement<UILabel>("Top_info/Icon/bg/level");
        heroLevelBg = getChild("Top_info/Icon/bg");

        var info = pInfo.MarchInfo as marchinfo;

        // A HeroID of 0 or less means no hero, so the level badge is hidden and the name and power
        // labels are cleared; an id not in heroGroup is logged and leaves the widgets as the
        // prefab had them.
        if (info.HeroID > 0)
        {
            var heroId = HeroMgr.Instance.heroGroup.FindIndex(item => item.heroID == info.HeroID);
            if (heroId > -1)
            {
                var heroInfo = HeroMgr.Instance.heroGroup[heroId];
                heroFace.spriteName = HeroMgr.Instance.ShowHeroIcon(heroInfo.heroFace,1);
                heroName.text = heroInfo.heroName;
                heroPower.text = heroInfo.heroPower.ToPermil();
                heroLblPower.text = string.Format(I18N.T("player_info_34"), string.Empty);

                heroLevel.text = heroInfo.heroLevel.ToString();
            }
            else
                Log.E("找不到英雄:{0}", info.HeroID);
        }
        else
        {

            heroLevelBg.gameObject.SetActive(false);
            heroFace.spriteName = "Hero_black";
            heroName.text = heroLblPower.text = heroPower.text = string.Empty;

        }
    }

    private void UpdateItemCount(int itemId, int addCount)
    {
        // Ignores updates for other items; addCount is applied as a change to the cached count,
        // not as a new total.
        if (itemId != ItemId) return;

        curItemCount += addCount;
        var tmpStr = curItemCount.ToPermil();
        // The count string is wrapped in an NGUI colour tag, with one colour when it reads "0" and
        // another otherwise; the label ends in "/1", the single item ClickMarch requires.
        if(tmpStr == "0")
        {
            tmpStr = string.Format("[{0}]{1}[-]", "FF2200", tmpStr);
        }
        else
        {
            tmpStr = string.Format("[{0}]{1}[-]", "381600", tmpStr);
        }
        
        lblItem.text = string.Format("[381600]{0}  [-]{1}[381600]/{2}[-]", I18N.T("march_continue_5"), tmpStr, 1);
    }

    private void InitMarchBtn()
    {
        getElement<UILabel>("Btn_Employing/Lbl").text = I18N.T("btn_city_management_7");
        lblTime = getElement<UILabel>("Btn_Employing/Lbl_time");
        lblBuff = getElement<UILabel>("Btn_Employing/Lbl_buff");
        
        var heroId = pInfo.MarchInfo.HeroID;
        var marchType = pInfo.MarchInfo.MType;
        int buff = March_Time_Compute.Get_March_Speed_Gain(heroId, marchType);
        // buff is divided by 100 and printed with two decimals; for example, 1550 shows as
        // "+15.50%".
        lblBuff.text = string.Format("+{0:N2}%", buff / 100f);

        var marchInfo = pInfo.MarchInfo as marchinfo;

        List<int> armyList = new List<int>();
        if (marchInfo.Alist != null)
        foreach(var item in marchInfo.Alist)
        {
            // Duplicate army ids are logged and dropped, so each id is passed once to the time
            // calculation.
            if(armyList.Contains(item.AID))
            {
                Log.E("重复的AID:{0}忽略", item.AID);
                continue;
            }
            armyList.Add(item.AID);
        }

        var time = March_Time_Compute.Get_March_Speed_Time(buff, heroId, armyList, pInfo.m_type, marchInfo.Target, pInfo.Pos);
        // For massing marches, the base time is stored on BattleMassDataMgr and then reduced by
        // the fraction itemLastMarchTime; for example, 600 with 0.25 gives 600 - 150 = 450.
        if(pInfo.m_type == march_Type.march_massing_go)
        {
            BattleMassDataMgr.Instance.lastMarchTime = time;
            time -= (int)(time * BattleMassDataMgr.Instance.itemLastMarchTime);
        }
        lblTime.text = UIUsefulTool.FormatTimeStr(time);
        _marchTime = time;

        btn = getElement<UIButton>("Btn_Employing");
        SetButtonClickEvent(btn, ClickMarch);
    }


    private void SetInfo(Transform go, Army_Info info)
    {
        // The row name comes from the fight_arms config line keyed by the army id.
        var dic = ConfigMgr.Instance.getLine(info.AID, "fight_arms");
        getElement<UILabel>(go, "Lbl_name").text = I18N.T(dic["key_name"]);
        getElement<UILabel>(go, "Lbl_num").text = info.ACount.ToPermil();
    }

    protected override void addEventListener()
    {
        base.addEventListener();
        EventMgr.Instance.AddEventListener<bool>((int)ExpeditionEvent.EXPEDITION_MARCH,OnSendExpeditionMarch);
        // Each subscription here is undone in removeEventListener with the same method.
        EventSysteam.NotifyItemUpdata2 += UpdateItemCount;
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();

        EventMgr.Instance.RemoveEventListener<bool>((int)ExpeditionEvent.EXPEDITION_MARCH, OnSendExpeditionMarch);
        EventSysteam.NotifyItemUpdata2 -= UpdateItemCount;
    }

    private void OnSendExpeditionMarch(CoreEvent<bool> arg)
    {
        CloseWindow();
    }

    private void ClickMarch()
    {

        // Checks the live bag count, not curItemCount; with none, a notice shows, the buy popup
        // opens at the button's screen position, and nothing is sent.
        if(ItemMgr.Instance.GetHaveCountByItemID_Bag(ItemId) < 1)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_49"));
            ItemPos pos = new ItemPos
            {
                ItemId = ItemId,
                Pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, btn.transform.position),
                ItemType = ItemMgr.ItemType.backpack
            };
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Buy_Item_Pop, pos);
           return;
        }
        

        // Only at a relic point above level 5, and when Judge_Peace_Buff returns something other
        // than -1, does the send wait for the dialog; any choice other than 1 sends nothing.
        if (DataMgr.Instance.LandBuildingInfo.ContainsKey(pInfo.Pos))
        {
            var po = DataMgr.Instance.LandBuildingInfo[pInfo.Pos];
            if (po.Ptype == PointType.type_Relic && po.m_Relic_Level > 5)
            {
                var flag = UIUsefulTool.Judge_Peace_Buff();
                if (flag != -1)
                {
                    //是否移除
                    UIMgr.Instance.PopupDialog((select) =>
                    {
                        if (select == 1)
                        {
                            GameMgr.Instance.ExpeditionSelectController.SendGoonMarch(pInfo.Pos, pInfo.m_type, pInfo.MarchInfo.marchID, _marchTime);
                            return;
                        }                       
                    }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"), I18N.T("magic_prompt_4_1"));
                    // Returns so the direct send below does not also run while the dialog is open.
                    return;
                }
            }
        }

        GameMgr.Instance.ExpeditionSelectController.SendGoonMarch(pInfo.Pos, pInfo.m_type, pInfo.MarchInfo.marchID, _marchTime);
    }

    private void CloseWindow()
    {
        Close();
    }

}
