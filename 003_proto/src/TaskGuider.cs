/*
 * Guide for the task entry in the main menu. GetWidget with useBase false finds the configured
 * widget, keeps it in go, and returns the fixed UIMainMenu/Top/HidePartail/Task node instead.
 * Event hooks are attached to go, while the collider on the guided transform's parent is turned
 * off during the guide and on again afterwards. The arrow setup from UIGuider is kept, but the
 * highlight box sprite is hidden.
 */
using UnityEngine;

public class TaskGuider : UIGuider
{

	public TaskGuider()
	{
	}

	private static TaskGuider _ins;

	public static TaskGuider Instance
	{
		get
		{
			if (_ins != null)
			{
				_ins.ack = GuideMgr.Instance.CurrentGuideID;
				return _ins;
			}
			_ins = new TaskGuider();
			return _ins;
		}
	}

	public static void Dispose()
	{
		_ins = null;
	}
	private Transform go;
	protected override Transform GetWidget(string path, bool useBase = true)
	{
		// The base lookup always uses its default flag; useBase only chooses what is returned.
		var tmp = base.GetWidget(path);
		if (useBase)
		{
			return tmp;
		}

		// Without a found widget, go keeps its earlier value and null is returned.
		if (tmp == null) return null;
		go = tmp;
		return GuideMgr.Instance.Root.FindChild(
				"UIMainMenu/Top/HidePartail/Task");
	}

	protected override void AddCurrentUIEvent(Transform CurrentClic)
	{
		//CurrentClic.parent is grid 
		base.AddCurrentUIEvent(go);
		var task = CurrentClic.transform.parent;
		// The parent's collider is turned off so clicks reach the guided widget;
		// DisposeCurrentUIEvent turns it back on.
		if (task && task.collider)
			task.collider.enabled = false;

	}

	protected override void DisposeCurrentUIEvent(Transform CurrentClic)
	{
		base.DisposeCurrentUIEvent(go);
		var task = CurrentClic.transform.parent;
		if (task && task.collider)
			task.collider.enabled = true;

	}

	protected override void SetArrowDirect()
	{
		base.SetArrowDirect();
		GuideMgr.Instance.HighBoxCopy.GetComponent<UISprite>().enabled = false;
	}

}
