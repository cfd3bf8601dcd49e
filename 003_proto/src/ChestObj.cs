/*
 * Scene object that logs its id when clicked and reports the click handled.
 */
using UnityEngine;

public class ChestObj : SceneObj
{
    public ChestObj(Transform trans, int id) : base(trans, id)
    {
    }

    protected override bool ObjClicked()
    {
        Log.I("scene", "click ChestObj id:{0}", Id);
        return true;
    }
}
