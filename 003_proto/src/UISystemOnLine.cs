/*
 * Runs the popup for the online-time treasure box using the shared box state on TickMgr.onLineBox.
 * It subscribes to TickMgr's OnLineTick and OnLineOver events. Each tick shows the countdown and a
 * closed box, and counts left_time down by one. When time runs out, the open box and item tweens
 * play, and after 0.1 s a tap on the background claims the reward. Claiming sends the open-box
 * request, flies the item and box toward main-menu buttons, and then closes the popup.
 * _readyToGetReward blocks further ticks and taps until that animation ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using Object = UnityEngine.Object;

public class UISystemOnLine : UIBase
{
    UISprite _icon;
    UISprite _qua;
    UILabel _nme;
    Transform _bg;
    UILabel _time;
    UILabel _cnt;
    TweenScale _ts;
    TweenPosition _tp;

    //开宝箱
    TweenScale _boxTs;
    TweenPosition _boxTp;

    Transform _boxClose;
    Transform _boxOpen;
    Transform _effectOk;
    Animator _aniGet;

    private Dictionary<string, string> _item = null;//道具信息表
    int _id;//表里的ID
    bool _hasInit = false;//是否初始化过_item

    /// <summary>
    /// _readyToGetReward is true from the claiming tap until DelayClose finishes. While it is set,
    /// ticks, the over event, repeated taps and close taps are all ignored.
    /// </summary>
    bool _readyToGetReward = false;

    void OnLineTick()
    {
        // If the box state is missing, fresh box info is requested and the popup closes instead of
        // showing stale data.
        if (TickMgr.Instance.onLineBox == null)
        {
            TickMgr.Instance.ReqBoxInfo(BoxType.OnLine);
            Log.ETag("online", "UISystemOnLine OnLineTick onLineBox is null");
            Close();
            return;
        }

        if (_readyToGetReward)
        {
            return;
        }

        InitItem();
        RegisterCloseWindow();
        if (TickMgr.Instance.onLineBox.left_time > 0)
        {
            SetStatus(false);
            _time.text = UIUsefulTool.FormatTimeStr(TickMgr.Instance.onLineBox.left_time);
            // The countdown decrements the shared left_time on TickMgr itself, so every reader of
            // onLineBox sees the new value.
            --TickMgr.Instance.onLineBox.left_time;
            ShowOpenBox(false);
        }
        else
        {
            Log.ETag("online","UISystemOnLine OnLineTick left time is 0");
        }
    }

    void OnLineOver()
    {
        if (TickMgr.Instance.onLineBox == null)
        {
            TickMgr.Instance.ReqBoxInfo(BoxType.OnLine);
            Log.ETag("online", "UISystemOnLine OnLineOver onLineBox is null");
            Close();
            return;
        }

        if (_readyToGetReward)
        {
            Log.I("online","OnLineOver 已经领取了奖励，不再执行下面的回调代码");
            return;
        }
        InitItem();
        _tp.enabled = true;
        _ts.enabled = true;
        _aniGet.enabled = true;
        float seconds = 0.1f;
        // For 0.1 s after the box opens, the background keeps the tick handler, which only closes
        // the window. After that, a tap claims the reward.
        Invoke("RegisterCloseAndGetReward",seconds);
        ShowOpenBox(true);
        SetStatus(true);
        // The open box is drawn 100 render-queue slots above the background sprite's material.
        _boxOpen.SetMaterialRenderQueue(_bg.GetComponent<UISprite>().material.renderQueue + 100);
    }

    private void SetStatus(bool canGet)
    {
        Transform statusPanel = _time.transform.parent;
        // The status panel, the parent of the time label, ends up visible only while the reward
        // cannot be taken yet. It is always hidden once a claim has started.
        if (statusPanel.gameObject.activeSelf == canGet)
        {
            statusPanel.gameObject.SetActive(!canGet);
        }

        if (_readyToGetReward)
        {
            statusPanel.gameObject.SetActive(false);
        }
    }

    protected void RegisterCloseAndGetReward()
    {
        UIEventListener.Get(_bg.gameObject).onClick = CloseAndGetReward;
    }

    private void CloseAndGetReward()
    {
        if (_readyToGetReward)
        {
            Log.DTag("online", "OnLineTick已经获取奖励，等待奖励获取动画结束中不能再领取");
            return;
        }
        _readyToGetReward = true;
        if (_effectOk)
        {
            _effectOk.gameObject.SetActive(true);
        }
        // The close animation starts 0.8 s after the tap, and the open-box request is sent at the
        // same moment, without waiting for the reply.
        StartCoroutine(DelayClose(.8f));
        Utils.ReqOpenBox(BoxType.OnLine, TickMgr.Instance.onLineBox.itemid, OpenBoxInfoResp);
        
    }

    private void RegisterCloseWindow()
    {
        UIEventListener.Get(_bg.gameObject).onClick = CloseWindow;
    }

    private void CloseWindow()
    {
        // A tap during the countdown closes the popup, but not while a claim is in progress.
        if (!_readyToGetReward)
        {
            Close();
        }
    }

    /// <summary>
    /// 初始化_item
    /// </summary>
    private void InitItem()
    {
        // Item details load at most once per popup. If the item_bag lookup fails, _hasInit is
        // already true, so later ticks do not retry the lookup.
        if (_id != (long)TickMgr.Instance.onLineBox.itemid && !_hasInit)
        {
            _hasInit = true;
            _id = (int)TickMgr.Instance.onLineBox.itemid;
            //_id是int类型，道具id是从1001开始的，不会有策划把道具id放到0到1000
            _item = ConfigMgr.Instance.getLine(_id + string.Empty, "item_bag");
			if (_item == null) 
			{
				Log.ETag ("online", "InitItem cant found the record id {0} in item_bag.csv", _id);
				return;
			}
            _icon.spriteName = _item["icon"];
            _qua.spriteName = Utils.GetQ(_item["rare"]);
            // An exception from CreateItemCount is logged and reported, and the name and count
            // labels are still filled afterwards.
            try
            {
                Utils.CreateItemCount(_qua, _item, false, 0);
            }
            catch (Exception ex)
            {
                Log.W("OnLineTick Excep:{0}", ex.StackTrace);
                GalveniaSDK.ReportException(ex,string.Format("OnLineTick Excep:{0}",ex.StackTrace));
            }
            _nme.text = I18N.T(_item["key_name"]);
            _cnt.text = "x"+TickMgr.Instance.onLineBox.itemcount; 
        }
    }

    void ShowOpenBox(bool show)
    {
        _boxOpen.SetActive(show);
        _boxClose.SetActive(!show);
    }

    IEnumerator DelayClose(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // The item icon flies to the mission button, and the open box flies to the online button
        // in world space. After another 0.65 s the popup closes.
        _icon.gameObject.AddComponent<ReWardShowItem>().Init(_icon.transform.position, UIMainMenu.Instance.BtnMission.transform.position, false, false);
        
        _boxTp.worldSpace = true;
        _boxTp.from = _boxTp.transform.position;
        _boxTp.to = UIMainMenu.Instance.BtnOnLine2.transform.position;
        _boxTs.enabled = true;
        _boxTp.enabled = true;
        yield return new WaitForSeconds(0.65f);
        Close();
        _readyToGetReward = false;
    }

    private void OpenBoxInfoResp(byte[] msg)
    {
        s2c_Open_Magic_Box_Response response = Serialize.Gamelogic_Deserialize<s2c_Open_Magic_Box_Response>(msg);
        Log.DTag("online","OpenBoxInfoResp errorCode={0}",response.error_code);
        if (response.error_code == 0)
        {
            Log.I("online","OpenBoxInfoResp item={0}",response.item);
        }

        // Box info is requested again when the state is missing or its left_time is below 1.
        if (TickMgr.Instance.onLineBox == null || TickMgr.Instance.onLineBox.left_time < 1)
        {
            TickMgr.Instance.ReqBoxInfo(BoxType.OnLine);
        }
    }

    protected override void fillContent()
    {
        _icon = getElement<UISprite>("panel/Icon_item");
        _ts = getElement<TweenScale>("panel/Icon_item");
        _tp = getElement<TweenPosition>("panel/Icon_item");

        _qua = getElement<UISprite>("panel/Icon_item/box");
        _nme = getElement<UILabel>("panel/Icon_item/Lbl");
        _cnt = getElement<UILabel>("panel/Icon_item/Lbl2");
        _time = getElement<UILabel>("Time/Lbl_time");

        _bg = getChild("bg");
        _effectOk = getChild("panel/Icon_item/FX_qieren");
        _aniGet = getElement<Animator>("baoxiang/baoxiang01/LingJiangBaoXiang");

        _boxTs = getElement<TweenScale>("baoxiang_open");
        _boxTp = getElement<TweenPosition>("baoxiang_open");
        _boxClose = getChild("baoxiang_close");
        _boxOpen = getChild("baoxiang_open");

        _nme.text = string.Empty;
        // The first view follows the current left_time: a positive value shows the countdown, and
        // zero or less goes straight to the open box.
        if (TickMgr.Instance.onLineBox.left_time > 0)
        {
            OnLineTick();
        }
        else
        { 
            OnLineOver();
        }
    }

    protected override void removeEventListener()
    {
        // Unsubscribes the handlers that addEventListener attached.
        TickMgr.Instance.OnLineTick -= new TickHandler(OnLineTick);
        TickMgr.Instance.OnLineOver -= new TickHandler(OnLineOver);
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Online_treasurePOP");
    }

    protected override void addEventListener()
    {
        TickMgr.Instance.OnLineTick += new TickHandler(OnLineTick);
        TickMgr.Instance.OnLineOver += new TickHandler(OnLineOver);
    }

    public override void ClickReturnBack()
    {
        
    }
}
