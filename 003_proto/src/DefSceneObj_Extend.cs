/*
 * Two new-player guide windows that each load their prefab from the ui.ab bundle when opened, then
 * in fillContent raise selected materials to render queue 4500 and animate one label. The army
 * guide runs two fade sequences: the first shows one localized line, and its Finished handler
 * swaps the text and runs a second sequence whose end raises a wait-event completion. The tribe
 * guide uses the label's typewriter effect instead, shows a background sprite after the
 * typewriter's delay, and closes itself 3 timer units after typing ends.
 */
using UnityEngine;

public class UiPlayerGuideArmy : UIBase {
    public override void Open(UIData uidata, object data = null) {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "newplayer_guide2");
    }

    protected override void fillContent() {
        var trans = getChild("newplayer/newplayer_guide2BG/obj");
        // Queue 4500 is applied to both the guide object and its particles, so they share that
        // render queue rather than their material defaults.
        trans.SetMaterialRenderQueue(4500);
        var trans1 = getChild("newplayer/newplayer_guide2BG/Pariticles_common");
        trans1.SetMaterialRenderQueue(4500);
        var lbl_content2 = this.getElement<UILabel>("panel/lbl_Time");
        lbl_content2.text = I18N.T("player_guide_pre_03");
        var type2 = lbl_content2.GetComponent<TypewriterEffect>();
        type2.DestroyImmediateComponent();
        var tween = UnityCommon.AddComponentEx<TweenAlpha>(lbl_content2.transform);
        tween.from = 0f;
        tween.to = 1f;
        tween.duration = 1.0f;
        ITween tween1 = new AlphaTween(0f, 1f, 1f, 0f);
        ITween tween2 = new AlphaTween(1f, 0f, 1f, 5f);
        // The two alpha tweens run as one collection on the label; its Finished event starts the
        // second guide line in OnFinished.
        TweenCollection tweens = new TweenCollection(tween1, tween2);
        tweens.Finished += OnFinished;
        tweens.Tween(lbl_content2.transform);
    }

	private void OnFinished2() {
		EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 11);
	}

    /// <summary>
    /// Second step of the army guide: replaces the label text with the next line and fades it in
    /// and out again, and on completion OnFinished2 reports wait event 11 with
    /// BuildCompleteType.Resp.
    /// </summary>
    private void OnFinished() {
        var lbl_content2 = this.getElement<UILabel>("panel/lbl_Time");
        lbl_content2.text = I18N.T("player_guide_pre_04");
        ITween tween1 = new AlphaTween(0f, 1f, 1f, 2f);
        ITween tween2 = new AlphaTween(1f, 0f, 1f, 5f);
        TweenCollection tweens = new TweenCollection(tween1, tween2);
        tweens.Finished += OnFinished2;
        tweens.Tween(lbl_content2.transform);
    }

    private bool CloseWindow() {
        this.Close();
        return false;
    }
}

public class UiPlayerGuideTribe : UIBase {
	public override void Open(UIData uidata, object data = null) {
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "newplayer_guide");
    }

	protected override void fillContent() {
        var trans = getChild("bg1/npc_04");
        trans.SetMaterialRenderQueue(4500);
        var trans1 = getChild("Pariticles_common");
        trans1.SetMaterialRenderQueue(4500);

		var lbl_content2 = this.getElement<UILabel>("panel/lbl_Time");
		lbl_content2.text = I18N.T("player_guide_pre_02");
		var bg = getChild("panel/lbl_Time/lbl_bg");
		bg.SetActive(false);
		var type2 = lbl_content2.GetComponent<TypewriterEffect>();
		// Without a typewriter effect nothing is scheduled, so the background stays hidden and the
		// window never closes itself.
		if (type2 != null) {
			TimerMgr.Instance.AddTimer(() => {
				// Unity's bool conversion on bg is false once the object is destroyed, so a window
				// closed before the timer fires is not touched.
				if (bg) {
					bg.SetActive(true);
				}
				
				return false;
			}, type2.Delay);
			// Existing listeners are cleared first, so only this window's OnFinished runs when
			// typing ends.
			type2.onFinished.Clear();
			type2.onFinished.Add(new EventDelegate(OnFinished));
		}
	}

	//播放完动画之后
    private void OnFinished() {
		// Closing is deferred by 3 units of the timer manager after the text has finished typing.
		TimerMgr.Instance.AddTimer(CloseWindow, 3);
	}

    private bool CloseWindow() {
        this.Close();
        return false;
    }
}
