/*
 * Scene object whose click only logs its id and reports the click handled.
 */
using UnityEngine;

public class ArmourObj : SceneObj
{
    public ArmourObj(Transform trans, int id) : base(trans, id)
    {
    }

    protected override bool ObjClicked()
    {
        Log.I("scene", "click ArmourObj id:{0}", Id);
        return true;
    }
}
