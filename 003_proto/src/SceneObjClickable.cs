/*
 * Links a scene object to input: each click dispatches the click event carrying Obj.Id, and each
 * LateUpdate runs the OnLateUpdate hook. Obj must be set before the first click; the SceneObj
 * constructor sets it.
 */
using System;
using UnityEngine;

public class SceneObjClickable : Clickable
{
    public SceneObj Obj { get; set; }

    protected override void OnClick(Vector3 pos)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_OnSceneObjClicked, Obj.Id));
    }
    

    public Action OnLateUpdate;

    protected void LateUpdate()
    {
        if (OnLateUpdate != null) OnLateUpdate();
    }
}
