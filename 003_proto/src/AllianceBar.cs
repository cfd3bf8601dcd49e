/*
 * Drives the alliance group-purchase progress bar from league and shop state, not from the values
 * passed to its constructor. Each display property checks the same states in order: no league
 * (SelfLeagueID 0), then no shop time (LeftTime below 0), then a group the player can still join,
 * then the countdown. The constructor and OnTick copy the purchase cycle from AllianceShopMgr as
 * PassSeds = GroupPurchaseMaxTime - LeftTime and Seconds = GroupPurchaseMaxTime. BaseBar's
 * UpdateText, UpdateSlider and UpdateBg then render the result, and clicks land in DoCheck or
 * DoFinish according to BarMode.
 */
using System.Collections.Generic;
public class AllianceBar : BaseTimeBar
    {
        #region override field
        public override int BuyOrUseId{get{return 0;}}

        public override string TipContent
        {
            get { return string.Empty; }
        }

        protected override string BarContent
        {
            get
            {
                // Players outside a league see a prompt text, and BarMode gives them Check, so a
                // click reaches DoCheck and opens the join popup.
                if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
                {
                    return I18N.T("rank_16");
                }
                else
                {
                    if (AllianceShopMgr.Instance.LeftTime < 0)
                    {
                        return I18N.T("progressbar_state_22");
                    }
                    else
                    {
                        if(this.CanJoinGroup == true)
                        {
                            return I18N.T("progressbar_state_11");
                        }
                        else
                        {
                            // Once the local count has reached the total, the getter itself sends
                            // a shop-list request and shows zero. UpdateText reads BarContent on
                            // every refresh, so the request repeats on each refresh while the
                            // values copied from AllianceShopMgr still leave no time.
                            if(Seconds <= PassSeds)
                            {
                                AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
                                return UIUsefulTool.FormatTimeStr(0);
                            }
                            else
                            {
                                // Example: GroupPurchaseMaxTime 3600 and LeftTime 600 give Seconds
                                // 3600 and PassSeds 3000, so 600 seconds are formatted.
                                return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
                            }
                        }
                    }
                }
            }
        }

        public override List<CityBuildInfo> BuildInfos { get { return null; } }

        protected override float CurSliderValue
        {
            get
            {
                if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
                {
                    return 0.0f;
                }
                else
                {
                    if(AllianceShopMgr.Instance.LeftTime < 0)
                    {
                        return 0.0f;
                    }
                    else
                    {
                        // BarContent and BarMode test CanJoinGroup here, but this test fills the
                        // bar whenever any group exists, including when the player has already
                        // joined all of them.
                        if (AllianceShopDataModel.GroupPurchaseItemDatas.Count > 0)
                        {
                            return 1.0f;
                        }
                        else
                        {
                            if (Seconds <= PassSeds)
                            {
                                return 1.0f;
                            }
                            else
                            {
                                // With the example cycle (3000 of 3600), CurSlider gives about
                                // 0.83, and UpdateSlider scales that by MaxLength.
                                return CurSlider();
                            }
                        }
                    }
                }
            }
        }

        public override TimeQueueType Type
        {
            get { return TimeQueueType.CanBuyAllianceGroup; }
        }

        public override BarCategory Category
        {
            get { return BarCategory.AllianceAffairs; }
        }

        public override int Order
        {
            get { return 1; }
        }

        public override TimeBarMode BarMode
        {
            get {
                // BaseBar.UpdateBg has no button colour for None, so the button is hidden while
                // the shop has no time. Finish routes clicks to DoFinish and Check routes them to
                // DoCheck.
                if(DataMgr.Instance.LeagueData.SelfLeagueID == 0)
                {
                    return TimeBarMode.Check;
                }
                else
                {
                    if(AllianceShopMgr.Instance.LeftTime < 0)
                    {
                        return TimeBarMode.None;
                    }
                    else
                    {
                        if(this.CanJoinGroup == true)
                        {
                            return TimeBarMode.Finish;
                        }
                        else
                        {
                            if(Seconds <= PassSeds)
                            {
                                return TimeBarMode.Finish;
                            }
                            else
                            {
                                return TimeBarMode.Check;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Becomes true at the first group purchase whose Joins list is null or lacks the current
        /// user id, and an empty group list gives false. Example: two groups, with the user in the
        /// first Joins and null Joins on the second, gives true.
        /// </summary>
        private bool CanJoinGroup
        {
            get
            {
                bool retValue = false;
                if (AllianceShopDataModel.GroupPurchaseItemDatas.Count > 0)
                {
                    for (int i = 0, count = AllianceShopDataModel.GroupPurchaseItemDatas.Count; i < count; ++i)
                    {
                        List<int> Joins = AllianceShopDataModel.GroupPurchaseItemDatas[i].Joins;
                        if (Joins != null && Joins.Contains(DataMgr.Instance.UserData.UserId))
                        {
                            continue;
                        }
                        else
                        {
                            retValue = true;
                            break;
                        }
                    }
                }
                return retValue;                
            }
        }

        /// <summary>
        /// Without a league, AllianceEntry is set to MainMenu before the join popup opens.
        /// Otherwise the shop page opens with argument 2 and a fresh shop list is requested.
        /// </summary>
        protected override void DoCheck()
        {
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.MainMenu;
                UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);
            }
            else
            {
                UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceShop, 2);
                AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
            }
        }

        /// <summary>
        /// Reads BarMode, so the same joinable text appears both for a joinable group and for an
        /// elapsed countdown.
        /// </summary>
        public override string Tips
        {
            get
            {
                if (BarMode == TimeBarMode.Finish)
                {
                    return I18N.T("progressbar_state_11");
                }
                return string.Empty;
            }
        }

        protected override void DoFinish()
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceShop, 2);
            AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
        }

        protected override string StrFirstIconSprite
        {
            get { return "Progressbar_Icon_front_19"; }
        }


        protected override void OnUpdateProrgessbarData(BaseBar bar)
        {
        }

        /// <summary>
        /// BarMode checks LeftTime, but this does not, so a joinable group shows the effect even
        /// while LeftTime is below 0.
        /// </summary>
        protected override bool BeShowEffect
        {
            get
            {
                if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
                {
                    return false;
                }
                else
                {
                    if(CanJoinGroup == true)
                    {
                        return true;
                    }
                    else
                    {
                        if(Seconds <= PassSeds)
                        {
                            return true;
                        }
                        
                    }
                }
                return false;
            }
        }
        #endregion

        #region funcs
        protected override void DoCheckBarDone()
        {
        }

        /// <summary>
        /// Resyncs only after the local count reaches the total. BaseTimeBar.Update zeroes both
        /// values once PassSeds passes Seconds; 0 &gt;= 0 then pulls the next cycle from
        /// AllianceShopMgr before the redraw.
        /// </summary>
        protected override void OnTick()
        {
            if(PassSeds >= Seconds)
            {
                PassSeds = AllianceShopMgr.Instance.GroupPurchaseMaxTime - AllianceShopMgr.Instance.LeftTime;
                Seconds = AllianceShopMgr.Instance.GroupPurchaseMaxTime;
            }
            UpdateText();
            UpdateSlider();
            UpdateBg();
        }

        protected override string BarTitle
        {
            get { return I18N.T("progressbar_type_01"); }
        }
        protected override void OnBarFinishedTrigger()
        {
        }
        #endregion
        public AllianceBar(int cityid, int seconds, int passSeconds)
            : base(cityid, seconds, passSeconds)
        {
            // The base constructor has already stored seconds and passSeconds, and the shop cycle
            // replaces them here. With no shop time both become 0, so CurSlider returns 0.
            if(AllianceShopMgr.Instance.LeftTime >= 0)
            {
                this.PassSeds = AllianceShopMgr.Instance.GroupPurchaseMaxTime - AllianceShopMgr.Instance.LeftTime;
                this.Seconds = AllianceShopMgr.Instance.GroupPurchaseMaxTime;
            }
            else
            {
                this.Seconds = this.PassSeds = 0;
            }
        }
    }
