/*
 * Shared base for the dragon gift bars. It fixes their category, icon sprite and the slider, mode
 * and effect rules, which compare Seconds with PassSeds. A check tap goes to the main button event
 * in the kingdom scene or to the dragon gift page elsewhere. It also decodes the open-box response
 * that subclasses hand to Utils.ReqOpenBox. Subclasses reload Seconds and PassSeds from TickMgr
 * each tick, and they complete a pending kingdom-scene tap through ClickChecked once the city
 * scene is ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using proto.new_message;

public abstract class DragonBar : BaseTimeBar {
    /// <summary>
    /// Set by DoCheck in the kingdom scene. Subclass OnTick clears it after opening the gift page
    /// in the city scene while HasClearPanel is true.
    /// </summary>
    protected bool ClickChecked;

    protected DragonBar(int cityid)
        : base(cityid, 0, 0) {
    }
    public override int BuyOrUseId {
        get {
            return 0;
        }
    }
    public override string TipContent {
        get {
            return string.Empty;
        }
    }
    /// <summary>
    /// Pins the slider full once PassSeds reaches Seconds; even 0 and 0 counts as done, so
    /// CurSlider is only used while time remains.
    /// </summary>
    protected override float CurSliderValue {
        get {
            if (Seconds <= PassSeds) {
                return 1f;
            }
            return CurSlider();
        }
    }

    public override BarCategory Category {
        get {
            return BarCategory.DragonGift;
        }
    }
    public override TimeBarMode BarMode {
        get {
            if (Seconds <= PassSeds) {
                return TimeBarMode.Finish;
            }
            return TimeBarMode.Check;
        }
    }
    /// <summary>
    /// HasClearPanel is cleared before the event is dispatched, so the subclass OnTick waits until
    /// it is true again before opening the gift page.
    /// </summary>
    protected override void DoCheck() {
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom) {
            ClickChecked = true;
            UIMgr.Instance.HasClearPanel = false;
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_PressMainBtmBtn, 1));
        } else {
            UIMgr.Instance.Open(EUIPage.UI_Dragon_Gift);
        }
    }
    protected override string StrFirstIconSprite {
        get {
            return "Progressbar_Icon_front_18";
        }
    }

    /// <summary>
    /// Unlike BarMode, this also requires Seconds &gt; 0: a bar with no box data yet (0 and 0) is
    /// in Finish mode but shows no effect.
    /// </summary>
    protected override bool BeShowEffect {
        get {
            return Seconds <= PassSeds && Seconds > 0;
        }
    }

    protected override void DoCheckBarDone() {
    }
    protected void OpenMagicBoxResp(byte[] msg) {
        s2c_Open_Magic_Box_Response resp
                        = Serialize.Gamelogic_Deserialize<s2c_Open_Magic_Box_Response>(msg);
        // A nonzero code shows a dialog whose message key is built from the code; code 12, for
        // example, looks up "error_12".
        if (resp.error_code == 0) {
            // Type 5 carries magic cards and possibly a star. Type 4 carries a JSON array, and
            // only its first entry's Item and Count are shown. Any other type opens no popup but
            // still refreshes box info.
            if (resp.type == 5) {
                MagicBoxinfo info = new MagicBoxinfo((int)resp.box_Id, resp.item);
                int count = info.magic_cards_id.Count;
                // A present star adds one to the count, so a box with no cards but a star still
                // opens the popup.
                if (info.magic_stars_id != null) {
                    count += 1;
                }
                if (count == 0) {
                    Log.W("OpenMagicBoxResp 打开的宝箱竟然里面没有东西?");
                    return;
                }
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Dragon_Gift_Pop, info);
            } else if (resp.type == 4) {
                string openitems = resp.item;
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(openitems);
                if (jd.Count > 0) {
                    string itemid = jd[0]["Item"].ToString();
                    string count = jd[0]["Count"].ToString();
                    // The item id from the JSON is the row key into item_bag; that row's key_name,
                    // icon and rare columns fill the popup data.
                    Dictionary<string, string> dic = ConfigMgr.Instance.getTable("item_bag")[itemid];
                    DragPopData data = new DragPopData {
                        Cnt = int.Parse(count),
                        Name = I18N.T(dic["key_name"]),
                        Icon = dic["icon"],
                        Quality = dic["rare"],
                    };
                    UIMgr.Instance.OpenWithObj(EUIPage.UI_Dragon_Gift_Pop, data);
                } else {
                    Log.W("OpenMagicBoxResp 奖励个数为0");
                }
            }

            // Box info is requested again after every successful response, whatever its type, so
            // TickMgr's box data can catch up with the opened box.
            TickMgr.Instance.ReqBoxInfo(BoxType.All);
        }
        else {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"),
                    I18N.T("research_16"), I18N.T("error_" + resp.error_code));
        }
    }
    protected override void OnBarFinishedTrigger() {
    }
}
