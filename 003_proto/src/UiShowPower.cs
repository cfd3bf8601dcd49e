/*
 * Shows a short power-gain hint. The int argument is the power before a change, and the label
 * counts from +0 up to the difference from the player's current power. The window closes when the
 * tween collection reports Finished. The label starts hidden, and both position tweens hold it at
 * y = -200.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 战力消耗轻提示框
/// </summary>
public class UiShowPower : UIBase {

	private const int OffsetY = -200;
	private NumberTween _fightTween;
	private UnityEngine.Transform _root;
	private TweenCollection _fightTweenCollection;

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);

		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "ZhanLi_UI" });
	}

	protected override void fillContent()
	{
		_root = getChild("Lbl_num");
		if (_root && _root.gameObject.activeSelf)
		{
			_root.gameObject.SetActive(false);
		}
		var start = new PositionTween();
		start.Set(new Vector3(0, OffsetY, 0), new Vector3(0, OffsetY, 0), 0.01F);
		_fightTween = new NumberTween();
		var end = new PositionTween();
		end.Set(new Vector3(0, OffsetY, 0), new Vector3(0, OffsetY, 0), 1.5F);
		_fightTweenCollection = new TweenCollection(start, _fightTween, end);
		_fightTweenCollection.Finished += OnTweenColllectionFinished;
	}

	private void OnTweenColllectionFinished()
	{
		Close();
	}

	protected override void afterFillContent()
	{
		if (_root && _fightTween != null)
		{
			var data = GetArgData<int>();
			// Nothing animates when the argument is 0 or less or equals the current power; for
			// example, 1200 against a power of 1500 counts from +0 to +300.
			if (data > 0)
			{
				var p = (int)DataMgr.Instance.UserData.Power;
				if (data != p)
				{
					_fightTween.Set(0, p - data, I18N.T("power_tips_01") + "+{0}");
					_root.GetComponent<UILabel>().text = I18N.T("power_tips_01") + "+0";
					_fightTweenCollection.Reset();
					_fightTweenCollection.Tween(_root);
				}
			}
		}
	}

	private void OnFightTweenFinished()
	{
		if (_root && _root.gameObject.activeSelf)
		{
			_root.gameObject.SetActive(false);
		}
	}
	public override void ClickReturnBack()
	{
		Close();
	}
}
