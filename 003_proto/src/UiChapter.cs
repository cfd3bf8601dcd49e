/*
 * Shows the chapter title card: it loads the Mask_ZhangJie asset and fades in the chapter number
 * and name one after the other. Clicking the bg1 backdrop raises the chapter task completed event
 * with true instead of closing the page here.
 */
using UnityEngine;

    public class UiChapter : UIBase
    {
        private UILabel _title;
        private UILabel _title2;

        public UiChapter() { }

        public override void Open(UIData uidata, object data = null)
        {
            base.Open(uidata, data);
            // Requests the prefab with onLoadRes as the callback; the widgets are filled in
            // fillContent.
            AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Mask_ZhangJie");
        }

        protected override void fillContent()
        {
            Transform bg = getChild("bg1");
            // Clicking the backdrop only dispatches the completed event.
            UIEventListener.Get(bg).onClick = CloseWindow;

            //写入章节数
            _title = getElement<UILabel>("title/chapter");
            _title.text = string.Format(I18N.T("chapter_key_1"), ChapterMoudle.CurrentChapter);

            //写入章节名称 - 播放动画
            _title2 = getElement<UILabel>("title/chapterName");
            _title2.text = I18N.T(ConfigMgr.Instance.getValue(ChapterMoudle.CurrentChapter, "name", "chapter_target"));

            _title.color.SetAlpha(0);
            _title2.color.SetAlpha(0);

            // The number fades from 0 to 1 over 0.5s after a 0.2s delay. It therefore ends at
            // 0.7s, exactly when the name's fade starts.
            TweenAlpha _title1Tween = _title.AddComponentEx<TweenAlpha>();
            _title1Tween.from = 0;
            _title1Tween.to = 1;
            _title1Tween.duration = 0.5f;
            _title1Tween.delay = 0.2f;

            // Resetting first makes the tween start from alpha 0 even if the component was already
            // on the label.
            _title1Tween.ResetToBeginning();
            _title1Tween.PlayForward();

            TweenAlpha _title2Tween = _title2.AddComponentEx<TweenAlpha>();
            _title2Tween.from = 0;
            _title2Tween.to = 1;
            _title2Tween.duration = 0.5f;
            _title2Tween.delay = 0.7f;

            _title2Tween.ResetToBeginning();
            _title2Tween.PlayForward();

            var black = this.getChild("GameObject");
            // Render queue 5000 on the GameObject child puts its material after the default queue
            // range, so it draws over the other content.
            black.SetMaterialRenderQueue(5000);
        }

        private void CloseWindow()
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)EventConstans.Event_Chapter_Task_Completed, true));
        }
    }
