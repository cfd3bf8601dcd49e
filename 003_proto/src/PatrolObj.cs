/*
 * A patrol point that, when clicked, shows the shared group's current tip at its "tipPoint" child,
 * or at its own transform if that child is missing, and then advances the group. Each LateUpdate
 * forwards to the group's Update, so a group shared by several points is updated once per point
 * per frame.
 */
using UnityEngine;

public class PatrolObj : SceneObj
{
    private readonly ITipObjectGroup _group;
    private Transform _tip;

    public PatrolObj(Transform trans, int id, ITipObjectGroup group) : base(trans, id)
    {
        _group = group;
        if (trans)
        {
            _tip = trans.FindChild("tipPoint");
        }
    }

    protected override bool ObjClicked()
    {
        if (_group == null || Trans == null)
        {
            Log.ETag("patrol", "_group or Trans is null");
            return false;
        }
        // MoveNext runs even when ShowTips fails, so the sequence advances on every click.
        var ret = _group.ShowTips(!_tip ? Trans : _tip);
        _group.MoveNext();
        return ret;
    }

    protected override void OnLateUpdate()
    {
        if (_group != null)
            _group.Update();
    }
}
