/*
 * Guide step with no content: starting it only stops the current guide, and completing it does
 * nothing.
 */
using UnityEngine;

/// <summary>
/// 折叠引导
/// </summary>
public class EmptyGuider : BaseGuider
{
	protected EmptyGuider()
	{

	}

	private static EmptyGuider _ins;

	public static void Dispose()
	{
		_ins = null;
	}

	public static EmptyGuider Instance
	{
		get
		{
			if (_ins != null)
			{
				return _ins;
			}
			_ins = new EmptyGuider();
			return _ins;
		}
	}

	public override void StartGuide()
	{
		GuideMgr.Instance.StopGuilde(false);
	}


	public override void CompleteGuide()
	{
	}

}
