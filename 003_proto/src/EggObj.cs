/*
 * Scene object hidden at creation whose click requests egg info for the current castle.
 */
using UnityEngine;

public class EggObj : SceneObj
{
    public EggObj(Transform trans, int id) : base(trans, id)
    {
        Hide();
    }
    protected override bool ObjClicked()
    {
        CityEggMgr.Instance.ReqEggInfo(DataMgr.CCastleGuid, Id);
        return true;
    }
}
