/*
 * Scene object whose click just logs its id and reports it handled.
 */
using UnityEngine;

public class CampfireObj : SceneObj
{
    public CampfireObj(Transform trans, int id) : base(trans, id)
    {
    }

    protected override bool ObjClicked()
    {
        Log.I("scene", "click CampfireObj id:{0}", Id);
        return true;
    }
}
