/*
 * Scene object whose click only logs its id and returns handled.
 */
using UnityEngine;

public class CrateObj : SceneObj
{
    public CrateObj(Transform trans, int id) : base(trans, id)
    {
    }

    protected override bool ObjClicked()
    {
        Log.I("scene", "click CrateObj id:{0}", Id);
        return true;
    }
}
