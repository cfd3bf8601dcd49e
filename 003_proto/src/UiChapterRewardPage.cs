/*
 * Chapter reward page, with two layouts chosen by ChapterMoudle.ChapterStatus. Status 0 shows the
 * Suo panel with title, description and unlock level. Any other status shows NoSuo, with the
 * target list, the reward slots and a claim button that is enabled only at status 2. Closing at
 * status 0 animates Suo toward the main menu's LevelUpBtn before the page closes. Two event
 * subscriptions keep the claim button in step with chapter completion and reward responses.
 */
using UnityEngine;
using DG.Tweening;

    public class UiChapterReward : UIBase
    {
        private UiChapterTargetComponent _chapterTarget;
        private UiChapterRewardComponent _chapterReward;
        private UIButton _btnGetReward;

        public UiChapterReward() { }

        public override void Open(UIData uidata, object data = null)
        {
            base.Open(uidata, data);
            AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Chapter_rewardUI");
        }

        public override void ClickReturnBack()
        {
            CloseWindow();
        }

        /// <summary>
        /// Shared by the mask click, the back action and the claim button.
        /// </summary>
        private void CloseWindow()
        {
            if (ChapterMoudle.ChapterStatus != 0)
            {
                Close();
                // Closing at chapter 3 also clears the UI panels and starts guide 2701 with id
                // 92701.
                if (ChapterMoudle.CurrentChapter == 3)
                {
                    UIMgr.Instance.ClearUIPanel(0f);
                    GuideConstants.Start("2701", 92701);
                }
            }
            else
            {
                // Suo shrinks to zero over 0.4s while it moves for 0.5s, so the page closes from
                // the move's completion after both have ended.
                Transform suo = getChild("Suo");
                suo.DOScale(Vector3.zero, 0.4f);

                var levelUpBtn = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu).UIGo.transform.FindChild("Top/HidePartail/LevelUpBtn");
                // The target uses LevelUpBtn's local x and a fixed y of 430 on the main menu page.
                var tweener = suo.DOLocalMove(new Vector3(levelUpBtn.localPosition.x, 430f, 0), 0.5f);
                tweener.OnComplete(Complete);
            }
        }

        void Complete()
        {
            Close();
        }

        /// <summary>
        /// Shows one panel and hides the other. Each activation changes only when the current state
        /// differs.
        /// </summary>
        protected override void fillContent()
        {
            Transform maskTr = getChild("Mask");

            var lbl = this.getElement<UILabel>("NoSuo/Btn_lingqu/Lbl");
            lbl.text = I18N.T("tile_info_6");

            // The mask closes the page in both layouts.
            UIEventListener.Get(maskTr).onClick = CloseWindow;
            var noSou = getChild("NoSuo");
            var suo = getChild("Suo");
            if (ChapterMoudle.ChapterStatus == 0)
            {
                if (noSou.gameObject.activeSelf)
                {
                    noSou.gameObject.SetActive(false);
                }
                if (!suo.gameObject.activeSelf)
                {
                    suo.gameObject.SetActive(true);
                }
                var title = this.getElement<UILabel>("Suo/Topbg/Title");
                title.text = string.Format("{0} {1}", string.Format(I18N.T("chapter_key_1"), ChapterMoudle.CurrentChapter), I18N.T(ConfigMgr.Instance.getValue(ChapterMoudle.CurrentChapter, "name", "chapter_target")));

                var desc = this.getElement<UILabel>("Suo/Topbg/Desc");
                desc.text = I18N.T(ConfigMgr.Instance.getValue(ChapterMoudle.CurrentChapter, "describe ", "chapter_target"));

                var lvl = this.getElement<UILabel>("Suo/Topbg/Lbl2");
                lvl.text = string.Format(I18N.T("chapter_unlock"), ConfigMgr.Instance.getValue(ChapterMoudle.CurrentChapter, "level", "chapter_target"));
                
            }
            else
            {
                if (!noSou.gameObject.activeSelf)
                {
                    noSou.gameObject.SetActive(true);
                }
                if (suo.gameObject.activeSelf)
                {
                    suo.gameObject.SetActive(false);
                }
                var title = this.getElement<UILabel>("NoSuo/Lbl");
                title.text = string.Format("{0} {1}", string.Format(I18N.T("chapter_key_1"), ChapterMoudle.CurrentChapter), I18N.T(ConfigMgr.Instance.getValue(ChapterMoudle.CurrentChapter, "name", "chapter_target")));

                var desc = this.getElement<UILabel>("NoSuo/Topbg/Lbl");
                desc.text = I18N.T(ConfigMgr.Instance.getValue(ChapterMoudle.CurrentChapter, "describe ", "chapter_target"));

                title = this.getElement<UILabel>("NoSuo/Title/Lbl");
                title.text = I18N.T("chapter_key_2");

                title = this.getElement<UILabel>("NoSuo/Title2/Lbl");
                title.text = I18N.T("chapter_key_3");


                // The target and reward components are built only in the NoSuo layout.
                var chapterTargetTr = getChild("NoSuo/chapterTarget");
                _chapterTarget = new UiChapterTargetComponent(chapterTargetTr);
                if (_chapterTarget != null)
                {
                    _chapterTarget.Init();
                }


                var rewardTr = getChild("NoSuo/Grid_button");
                _chapterReward = new UiChapterRewardComponent(rewardTr);
                if (_chapterReward != null)
                {
                    _chapterReward.Init();
                }


                // _btnGetReward is assigned only here, and its enabled state is set right away
                // from the current status.
                _btnGetReward = this.getElement<UIButton>("NoSuo/Btn_lingqu");
                UpdateChapterGetBtn(null);
                UIEventListener.Get(_btnGetReward.gameObject).onClick = ClickLinqu;

            }
        }

        /// <summary>
        /// The event argument is ignored; the state is read from ChapterMoudle.ChapterStatus.
        /// </summary>
        private void UpdateChapterGetBtn(CoreEvent<bool> arg)
        {
            _btnGetReward.isEnabled = ChapterMoudle.ChapterStatus == 2;
        }

        /// <summary>
        /// The claim request is sent and the page closes at once, without waiting for the response.
        /// </summary>
        private void ClickLinqu()
        {
            ChapterMoudle.SendGetReard((int)ChapterMoudle.GetRewardType.Chapter, ChapterMoudle.CurrentChapter);

            CloseWindow();
        }

        /// <summary>
        /// Both subscriptions are paired with removals in removeEventListener.
        /// </summary>
        protected override void addEventListener()
        {
            EventMgr.Instance.AddEventListener<proto.new_message.s2c_get_chapter_reward_response>((int)EventConstans.Event_Chapter_Receive_Prize, OnGetChapterGift);

            EventMgr.Instance.AddEventListener<bool>((int)EventConstans.Event_Task_Chapter_Complete, UpdateChapterGetBtn);
        }

        protected override void removeEventListener()
        {
            EventMgr.Instance.RemoveEventListener<proto.new_message.s2c_get_chapter_reward_response>((int)EventConstans.Event_Chapter_Receive_Prize, OnGetChapterGift);
            EventMgr.Instance.RemoveEventListener<bool>((int)EventConstans.Event_Task_Chapter_Complete, UpdateChapterGetBtn);
        }

        /// <summary>
        /// A response with opt_type 2 disables the claim button; any other opt_type leaves it
        /// unchanged.
        /// </summary>
        private void OnGetChapterGift(CoreEvent<proto.new_message.s2c_get_chapter_reward_response> args)
        {
            if (args.Data.opt_type == 2)
            {
                _btnGetReward.isEnabled = false;
            }
        }
    }
