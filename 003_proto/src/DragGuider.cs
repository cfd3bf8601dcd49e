/*
 * Drag variant of the UI guide: it positions the arrow sprite "Sprite2" in the highlight box copy,
 * mirrors it when arrow_direction is 0, and turns on its tween after one second. It listens for
 * drag end on the guided widget instead of a click, and each drag end puts the arrow back at its
 * start offset.
 */
using UnityEngine;
using System.Collections;

public class DragGuider : UIGuider
{

	public DragGuider()
	{
	}
	//触发类型为1的特殊引导
	private static DragGuider _ins;

	public static DragGuider Instance
	{
		get
		{
			if (_ins != null)
			{
				_ins.ack = GuideMgr.Instance.CurrentGuideID;
				return _ins;
			}
			_ins = new DragGuider();
			return _ins;
		}
	}

	public static void Dispose()
	{
		_ins = null;
	}

	protected override void SetArrowDirect()
	{
		var tp = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite2");
		tp.localPosition = new Vector3(-50, 0, 0);
		var tweenPosition = tp.GetComponent<TweenPosition>();
		tweenPosition.enabled = false;
		// The arrow starts shown with its tween paused; OpenTp turns on its tween after a delay.
		tp.gameObject.SetActive(true);

		// arrow_direction must be an integer; Int32 parsing throws otherwise.
		var arrowDirect = int.Parse(ConfigMgr.Instance.getTable("player_guide")[ack.ToString()]["arrow_direction"]);
		if (arrowDirect == 0)
		{
			var localScale = tp.transform.localScale;
			// Mirroring negates scale.x and the x of the tween's from and to, e.g. from (-80,0)
			// and to (-20,0) become (80,0) and (20,0), so the motion runs on the other side.
			localScale.x *= -1;
			tp.transform.localScale = localScale;

			var from = tp.GetComponent<TweenPosition>().from;
			from.x *= -1;
			tp.GetComponent<TweenPosition>().from = from;

			var to = tp.GetComponent<TweenPosition>().to;
			to.x *= -1;
			tp.GetComponent<TweenPosition>().to = to;
		}

		UIMgr.Instance.StartCoroutine(OpenTp(tweenPosition));
	}

	/// <summary>
	/// The arrow is checked before and after the 1 s wait, so one destroyed or hidden in the
	/// meantime keeps its tween off.
	/// </summary>
	IEnumerator OpenTp(TweenPosition tp)
	{
		if (tp && tp.gameObject.activeSelf)
		{
			yield return new WaitForSeconds(1f);
			if (tp && tp.gameObject.activeSelf)
			{
				tp.enabled = true;
			}
		}
	}

	protected override void AddCurrentUIEvent(Transform CurrentClic)
	{
		// Remove-then-add keeps one drag-end handler per widget.
		UIEventListener.Get(CurrentClic).onDragEnd -= CurrentClicDragEnd;
		UIEventListener.Get(CurrentClic).onDragEnd += CurrentClicDragEnd;
	}

	/// <summary>
	/// Only the arrow's local position is reset; its tween and enabled state are left as they are.
	/// </summary>
	void CurrentClicDragEnd()
	{
		var tp = GuideMgr.Instance.HighBoxCopy.transform.FindChild("Sprite2");
		tp.localPosition = new Vector3(-50, 0, 0);
	}

	protected override void DisposeCurrentUIEvent(Transform CurrentClic)
	{
		UIEventListener.Get(CurrentClic).onDragEnd -= CurrentClicDragEnd;
	}

}
