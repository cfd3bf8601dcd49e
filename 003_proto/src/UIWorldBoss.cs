/*
 * Shows the world boss panel, with the boss model, its four drops, a countdown, the boss position
 * and the player's rank and score. Open loads the World_Boss_UI asset. fillContent binds the
 * widgets, calls Utils.ReqWorldBoss and then SendRequest, which paints everything from the shared
 * TickMgr.Instance.WorldBossStateResponse. Each 4731 packet replaces that shared response and then
 * either closes the panel (state 0) or reruns SendRequest. SendRequest also requests the ranking
 * list, whose reply rebuilds _rankingDatas for the rank button. Update rewrites the countdown
 * every frame, and the rank and rule buttons hide the model and FX until OnShowWorldBossModel
 * turns them back on.
 */
using DG.Tweening;
using proto.new_message;
using System.Collections.Generic;
using UnityEngine;

public class UIWorldBoss : UIBase
{
    private UILabel lblTitle;
    private UILabel lblBossName;
    private UILabel lblTime1;
    private UILabel lblTime2;
    private UILabel lblPos1;
    private UILabel lblPos2;
    private UILabel lblRank;
    private UILabel lblScore;
    private UILabel lblUnOpened;
    private UILabel lblTip;
    private Transform Top;
    private Transform Bottom;
    /// <summary>
    /// The four drop slots: index i holds widgets from SkillGroup_a..d and is filled from the boss
    /// config column drop(i+1).
    /// </summary>
    private UISprite[] reward = new UISprite[4];
    private UISprite[] rare = new UISprite[4];
    private UILabel[] cnt = new UILabel[4];
    private UISprite[] type = new UISprite[4];
    /// <summary>
    /// Localized countdown captions are cached here because SendRequest and the per-frame Update
    /// both reuse them.
    /// </summary>
    private string world2;
    private string world10;
    /// <summary>
    /// Parent of the loaded boss model, hidden together with _fx while the ranking or rule page is
    /// open.
    /// </summary>
    private Transform modelParent;
    private UISprite bg;
    private Transform _fx;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the World_Boss_UI prefab from ui.ab, with onLoadRes as the load callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "World_Boss_UI" });
    }

    /// <summary>
    /// Applies the same Offset calls as fillContent, closes this panel and shows the activity
    /// center. It is reached from the back button, from ClickReturnBack and from a state 0 packet.
    /// </summary>
    void CloseWindow()
    {
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
        if(SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UIMgr.Instance.Offset(EUIPage.UI_Kingdom);
        }
        Close();
        UIMgr.Instance.Show(EUIPage.UI_Activites_Center, null);
    }


    public override void ClickReturnBack()
    {
        // The back press is ignored unless IsMax() returns true.
        if(!IsMax()) return;
        CloseWindow();
    }


    private void ShowRank()
    {
        // Stops when no state has arrived yet. State 1 shows the world_boss_15 notice instead of
        // the ranking, and nothing opens until the first RespRankDatas has built _rankingDatas.
        if(TickMgr.Instance.WorldBossStateResponse == null) return;
        if(TickMgr.Instance.WorldBossStateResponse.state == 1)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("world_boss_15"), false);
            return;
        }
        if(_rankingDatas == null) return;

        // Hides the 3D boss and its effects while the ranking page is shown; OnShowWorldBossModel
        // re-enables them.
        if(modelParent) modelParent.gameObject.SetActive(false);
        if(_fx) _fx.gameObject.SetActive(false);

        UIMgr.Instance.OpenWithObj(EUIPage.UI_Ranking_Details, _rankingDatas);
    }

    private void OnShowWorldBossModel()
    {
        if(modelParent) modelParent.gameObject.SetActive(true);
        if(_fx) _fx.gameObject.SetActive(true);
    }


    private void ShowRule()
    {
        if(modelParent) modelParent.gameObject.SetActive(false);
        if(_fx) _fx.gameObject.SetActive(false);

        UIMgr.Instance.OpenWithInt(EUIPage.UI_monster_thatPOP, 3);
    }

    protected override void fillContent()
    {
        base.fillContent();

        modelParent = getChild("modelParent");
        _fx = getChild("FX");
        bg  = getElement<UISprite>("Bg");

        world2 = I18N.T("world_boss_2");
        world10 = I18N.T("world_boss_10");

        // Same Offset pair as CloseWindow and ClickPos, applied to the kingdom page only in the
        // kingdom scene.
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
        if(SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UIMgr.Instance.Offset(EUIPage.UI_Kingdom);
        }

        // back
        UIButton btnClose = getElement<UIButton>("Top_bg/Btn_Return");
        SetButtonClickEvent(btnClose, CloseWindow);
        // Rank
        UIButton btnRank  = getElement<UIButton>("Bottom_Btns/btnRank");
        SetButtonClickEvent(btnRank, ShowRank);
        SetButtonEnable(btnRank, I18N.T("world_boss_6"));
        // Rule
        UIButton btnRule  = getElement<UIButton>("Bottom_Btns/btnRule");
        SetButtonClickEvent(btnRule, ShowRule);
        SetButtonEnable(btnRule, I18N.T("world_boss_7"));

        Top       = getChild("TopInfo");
        // Top and Bottom stay hidden until SendRequest has state data and activates them at its
        // end.
        Top.gameObject.SetActive(false);
        lblBossName = getElement<UILabel>(Top, "BossName");
        lblTime1    = getElement<UILabel>(Top, "black1/lbl_1");
        lblTime2    = getElement<UILabel>(Top, "black1/lbl_2");
        lblPos1     = getElement<UILabel>(Top, "black2/Pos_1");
        lblPos2     = getElement<UILabel>(Top, "black2/Pos_2");

        Bottom    = getChild("Below");
        Bottom.gameObject.SetActive(false);
        lblRank     = getElement<UILabel>(Bottom, "black1/TipRank");
        lblScore    = getElement<UILabel>(Bottom, "black2/TipScore");
        lblUnOpened = getElement<UILabel>(Bottom, "black/TipCenter");
        lblTip      = getElement<UILabel>(Bottom, "Tip1");

        reward[0]   = getElement<UISprite>(Bottom, "Grid/SkillGroup_a/Icon");
        reward[1]   = getElement<UISprite>(Bottom, "Grid/SkillGroup_b/Icon");
        reward[2]   = getElement<UISprite>(Bottom, "Grid/SkillGroup_c/Icon");
        reward[3]   = getElement<UISprite>(Bottom, "Grid/SkillGroup_d/Icon");

        rare[0]     = getElement<UISprite>(Bottom, "Grid/SkillGroup_a/Rare");
        rare[1]     = getElement<UISprite>(Bottom, "Grid/SkillGroup_b/Rare");
        rare[2]     = getElement<UISprite>(Bottom, "Grid/SkillGroup_c/Rare");
        rare[3]     = getElement<UISprite>(Bottom, "Grid/SkillGroup_d/Rare");

        type[0]     = getElement<UISprite>(Bottom, "Grid/SkillGroup_a/deco/corner_bg");
        type[1]     = getElement<UISprite>(Bottom, "Grid/SkillGroup_b/deco/corner_bg");
        type[2]     = getElement<UISprite>(Bottom, "Grid/SkillGroup_c/deco/corner_bg");
        type[3]     = getElement<UISprite>(Bottom, "Grid/SkillGroup_d/deco/corner_bg");

        cnt[0]      = getElement<UILabel>(Bottom, "Grid/SkillGroup_a/deco/cnt_bg/Cnt");
        cnt[1]      = getElement<UILabel>(Bottom, "Grid/SkillGroup_b/deco/cnt_bg/Cnt");
        cnt[2]      = getElement<UILabel>(Bottom, "Grid/SkillGroup_c/deco/cnt_bg/Cnt");
        cnt[3]      = getElement<UILabel>(Bottom, "Grid/SkillGroup_d/deco/cnt_bg/Cnt");

        lblTitle    = getElement<UILabel>("Top_bg/Bg/lbl_Title");

        // language
        lblTitle.text      = I18N.T("world_boss_1");
        lblUnOpened.text   = I18N.T("world_boss_4");
        lblTip.text        = I18N.T("world_boss_5");

        // SendRequest returns at once if no state response is cached yet; a later 4731 packet then
        // calls it through OnServerResp.
        Utils.ReqWorldBoss();
        SendRequest();
    }


    protected override void addEventListener()
    {
        base.addEventListener();
        // Paired with the removals in removeEventListener so that a closed panel stops reacting to
        // packets.
        EventSysteam.OnServerResp += OnServerResp;
        EventSysteam.OnShowWorldBossModel += OnShowWorldBossModel;
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();
        EventSysteam.OnServerResp -= OnServerResp;
        EventSysteam.OnShowWorldBossModel -= OnShowWorldBossModel;
    }

    private void OnServerResp(MessagePacket mp)
    {
        if(mp == null)
            return;
        // Stores the state globally, so ShowRank, ClickPos, Update and SendRequest all read this
        // latest copy.
        if(mp.protocolID == 4731)
        {
            TickMgr.Instance.WorldBossStateResponse = Serialize.Gamelogic_Deserialize<s2c_WorldBoss_State_response>(mp.buffer);
            if(TickMgr.Instance.WorldBossStateResponse.state == 0)
            {
                // State 0 closes this panel and the ranking and rule popups that can be opened
                // from it.
                CloseWindow();
                UIMgr.Instance.Close(EUIPage.UI_Ranking_Details);
                UIMgr.Instance.Close(EUIPage.UI_monster_thatPOP);
            }
            else
                SendRequest();
        }
    }

    protected override void afterFillContent()
    {
        base.afterFillContent();
        // Puts the FX 150 queues after the background draw call (for example 3000 becomes 3150),
        // so the effects render after the background.
        _fx.SetMaterialRenderQueue(bg.drawCall.renderQueue + 150);
    }

    #region RequestRankDatas
    /// <summary>
    /// Stays null until the first ranking reply. After that the same object is cleared and refilled
    /// on each reply.
    /// </summary>
    private RankingDatas _rankingDatas;
    private void RequestRankDatas()
    {
        c2s_WorldBoss_Order_request c = new c2s_WorldBoss_Order_request();
        byte[] msg = Serialize.GetProtocolBuffer(c);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_WorldBoss_Order_request, msg, RespRankDatas);
    }

    private void RespRankDatas(byte[] msg)
    {
        s2c_WorldBoss_Order_response data = Serialize.Gamelogic_Deserialize<s2c_WorldBoss_Order_response>(msg);

        if(_rankingDatas == null) _rankingDatas = new RankingDatas() { rankingDatas = new List<RankingData>() };
        _rankingDatas.rankingDatas.Clear();
        // The player's own rank comes from the state response, not from the order reply.
        _rankingDatas.myRanking = TickMgr.Instance.WorldBossStateResponse.rank;
        _rankingDatas.rankingType = RankType.WorldBoss;

        if(data.player_order_list != null)
        {
            OrderPlayerData player = null;
            for(int i = 0, cnt = data.player_order_list.Count; i < cnt; ++i)
            {
                player = data.player_order_list[i];
                // A player_name may carry JSON. When JsonTool reports the new form, name and
                // vip_level are read from it, and int.Parse throws if vip_level is not an integer.
                JsonTool jt = new JsonTool(player.player_name);
                if(jt.GetIsNew())
                {
                    _rankingDatas.rankingDatas.Add(new RankingData()
                    {
                        playerName  = jt.GetJsonValue("name").ToString(),
                        leagueName  = player.league_name,
                        legueTag    = player.league_tag,
                        playerIcon  = player.player_icon,
                        scores      = player.scores,
                        viplv       = int.Parse(jt.GetJsonValue("vip_level").ToString()),
                    });
                }
                else
                {
                    _rankingDatas.rankingDatas.Add(new RankingData()
                    {
                        playerName  = player.player_name,
                        leagueName  = player.league_name,
                        legueTag    = player.league_tag,
                        playerIcon  = player.player_icon,
                        scores      = player.scores,
                    });
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Id of the boss whose model and drops are currently shown. It starts at 0, so the first
    /// nonzero bossID triggers a load.
    /// </summary>
    private int bossid;
    public void SendRequest()
    {
        if(TickMgr.Instance.WorldBossStateResponse == null)
            return;

        // Each SendRequest call, and so each state packet, also refreshes the ranking list.
        RequestRankDatas();

        Log.E("bossid={0}", TickMgr.Instance.WorldBossStateResponse.bossID);
        // 更新世界Boss模型
        if(bossid != TickMgr.Instance.WorldBossStateResponse.bossID)
        {
            bossid = TickMgr.Instance.WorldBossStateResponse.bossID;
            // The boss name comes from map_boss key_name; an empty value clears the label instead
            // of translating.
            string ss = ConfigMgr.Instance.getValue(bossid, "key_name", "map_boss");
            if(string.IsNullOrEmpty(ss))
            {
                lblBossName.text = string.Empty;
            }
            else
            {
                lblBossName.text = I18N.T(ss);
            }
            Transform pboss = getChild("modelParent/boss");
            // Destroys the previous model under modelParent/boss before loading the new one, so
            // models do not pile up.
            if(pboss) pboss.DestroyImmediateObj();
            KindomSceneMgr.Instance.LoadBoss(bossid, modelParent, bg);

            // If the ranking page is already open, the newly loaded model and FX stay hidden like
            // the old ones.
            if(UIMgr.Instance.GetPage(EUIPage.UI_Ranking_Details) != null)
            {
                modelParent.gameObject.SetActive(false);
                _fx.gameObject.SetActive(false);
            }

            Dictionary<string, string> temp = ConfigMgr.Instance.getLine(bossid, "map_boss");
            for(int i = 0; i < 4; ++i)
            {
                // int.Parse throws if a drop column is missing or not numeric. Ids below 70000 are
                // read from item_bag with level column "lv", others from item_gem with "level";
                // for example 65000 uses item_bag/lv and 71000 uses item_gem/level.
                int id = int.Parse(temp["drop" + (i + 1)]);
                string ss1, configName;
                if(id < 70000)
                {
                    ss1 = "item_bag";
                    configName = "lv";
                }
                else
                {
                    ss1 = "item_gem";
                    configName = "level";
                }

                reward[i].spriteName = ConfigMgr.Instance.getValue(temp["drop" + (i+1)], "icon", ss1, true);
                Dictionary<string, string> temp1 = ConfigMgr.Instance.getLine(temp["drop" + (i + 1)], ss1, true);
                // The tip text is the name formatted with the level, then a newline, then the
                // description. It is built once per boss and captured by the press handler.
                string showTips = string.Format("{0}\n{1}", string.Format(I18N.T(temp1["key_name"]), temp1[configName]), I18N.T(temp1["key_description"]));
                UIEventListener.Get(reward[i].gameObject).onPress = (go, state) =>
                {
                    // The tip is anchored at x = 0 and 55 above the pressed icon's screen
                    // position; press and release pass state on to show and hide it.
                    Vector2 dropTipPos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                    dropTipPos.x = 0;
                    dropTipPos.y += 55;
                    UIMgr.Instance.ExplainTips(showTips, state, dropTipPos, TipDirection.Bottom2Top);
                };

                // rare, left_corner and value are optional columns, and an empty value hides the
                // matching widget. For value, the whole cnt_bg parent is hidden.
                string temp2 = ConfigMgr.Instance.getValue(temp["drop" + (i + 1)], "rare", ss1, true);
                if(!string.IsNullOrEmpty(temp2))
                {
                    rare[i].spriteName = Utils.GetQ(temp2);
                    rare[i].gameObject.SetActive(true);
                }
                else
                {
                    rare[i].gameObject.SetActive(false);
                }

                temp2 = ConfigMgr.Instance.getValue(temp["drop" + (i + 1)], "left_corner", ss1, true);
                if(!string.IsNullOrEmpty(temp2))
                {
                    type[i].spriteName = temp2;
                    type[i].gameObject.SetActive(true);
                }
                else
                {
                    type[i].gameObject.SetActive(false);
                }

                temp2 = ConfigMgr.Instance.getValue(temp["drop" + (i + 1)], "value", ss1, true);
                if(!string.IsNullOrEmpty(temp2))
                {
                    cnt[i].text = temp2;
                    cnt[i].transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    cnt[i].transform.parent.gameObject.SetActive(false);
                }
            }
        }

        // States 0 and 1 both use the not-opened layout, and only state 1 shows a countdown. The
        // position text loses its click handler.
        if(TickMgr.Instance.WorldBossStateResponse.state == 0 || TickMgr.Instance.WorldBossStateResponse.state == 1)
        {
            // show before opened
            if(TickMgr.Instance.WorldBossStateResponse.state == 1)
            {
                lblTime1.text               = world2;
                lblTime2.text               = " " + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
                lblTime1.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                lblTime1.transform.parent.gameObject.SetActive(false);
            }

            //pos
            lblPos1.transform.parent.gameObject.SetActive(false);
            UIEventListener.Get(lblPos2.gameObject).onClick = null;
            //rank & score
            lblRank.transform.parent.gameObject.SetActive(false);
            lblScore.transform.parent.gameObject.SetActive(false);
            //unopen
            lblUnOpened.gameObject.SetActive(true);
        }
        else
        {
            // show world boss id opening

            lblTime1.transform.parent.gameObject.SetActive(true);
            lblTime1.text               = world10;
            lblTime2.text               = " " + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);

            //pos
            lblPos1.transform.parent.gameObject.SetActive(true);
            lblPos1.text                = I18N.T("world_boss_3");
            // NGUI markup colours and underlines the grid coordinates; clicking them runs
            // ClickPos.
            lblPos2.text                = " [4485ff][u]X:" + TickMgr.Instance.WorldBossStateResponse.gridX
                + " Y:" + TickMgr.Instance.WorldBossStateResponse.gridY + "[-][/u]";
            UIEventListener.Get(lblPos2.gameObject).onClick = ClickPos;
            //rank & score
            lblRank.transform.parent.gameObject.SetActive(true);
            // A rank of 0 or below prints the world_boss_11 text in place of a number.
            if(TickMgr.Instance.WorldBossStateResponse.rank > 0)
                lblRank.text            = string.Format(I18N.T("world_boss_8"), TickMgr.Instance.WorldBossStateResponse.rank);
            else
                lblRank.text            = string.Format(I18N.T("world_boss_8"), I18N.T("world_boss_11"));
            lblScore.transform.parent.gameObject.SetActive(true);
            lblScore.text               = string.Format(I18N.T("world_boss_9"), TickMgr.Instance.WorldBossStateResponse.score.ToPermil());
            //unopen
            lblUnOpened.gameObject.SetActive(false);
        }

        // Reached on every call that has state data, so the panels appear after the first
        // successful fill.
        Top.gameObject.SetActive(true);
        Bottom.gameObject.SetActive(true);
    }

    private void ClickPos()
    {
        UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
        if(SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            UIMgr.Instance.Offset(EUIPage.UI_Kingdom);
        }
        // Moves the view to the boss grid cell in kingdom DataMgr.CKingID, after the same menu
        // Offset calls as CloseWindow.
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, new Vctor2(TickMgr.Instance.WorldBossStateResponse.gridX, TickMgr.Instance.WorldBossStateResponse.gridY), true);
    }

    void Update()
    {
        // With no state or state 0 nothing is written. The label checks cover frames before
        // fillContent has bound the labels.
        if(TickMgr.Instance.WorldBossStateResponse == null || TickMgr.Instance.WorldBossStateResponse.state == 0) return;
        if(TickMgr.Instance.WorldBossStateResponse.state == 1)
        {
            if(lblTime1) lblTime1.text = world2;
            if(lblTime2) lblTime2.text = " " + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
        }
        else if(TickMgr.Instance.WorldBossStateResponse.state == 2)
        {
            if(lblTime1) lblTime1.text = world10;
            if(lblTime2) lblTime2.text = " " + UIUsefulTool.FormatTimeStr(TickMgr.Instance.WorldBossStateResponse.left_time);
        }
    }
}
