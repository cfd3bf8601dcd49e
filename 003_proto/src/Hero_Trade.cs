/*
 * Abstract base for march avatars. Awake finds the model anchor, Init stores the march data and
 * then calls the subclass's DoInit, and destruction closes the march touch panel.
 */
using UnityEngine;

public abstract class Hero_Trade : ModelBase
{
	protected Transform ModelPos;

	protected virtual void Awake ()
	{
        ModelPos = transform.FindChild("modlePos");
	}

	protected virtual void OnDestroy ()
	{
	    if (UIMgr.Instance)
	    {
            UIMgr.Instance.Close(EUIPage.UI_MarchTouchPanel);
        }
	}

    public void Init(marchinfo minfo)
    {
        CurrentMarchInfo = minfo;
        DoInit(minfo);
    }

	protected abstract void DoInit(marchinfo minfo);
}
