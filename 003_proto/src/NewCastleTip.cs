/*
 * Places the current-castle name tip at the object's tipPoint child, or the object itself, raised
 * 50 units in local space; each ShowTip makes a fresh group.
 */
using UnityEngine;
public class NewCastleTip
{
    private CastleTipGroup _groupName;
    protected Transform Trans;
    private readonly Transform _tip;
    public NewCastleTip(Transform trans)
    {
        Trans = trans;
        if (trans)
            _tip = trans.FindChild("tipPoint");
    }



    public void ShowTip()
    {
        _groupName = new CastleTipGroup();
        _groupName.ShowTips(_tip == null ? Trans : _tip, new Vector3(0, 50, 0), true);
    }
}
