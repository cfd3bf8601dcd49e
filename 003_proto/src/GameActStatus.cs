/*
 * Binds one game-activity toggle to its icon, name and red-dot marker, and keeps the marker in
 * step with activity status updates. Type and Status must be set before Init, because Init reads
 * Type to pick the config row and Status to set the first red-dot state. Init subscribes to the
 * status-update event and Dispose unsubscribes, so an instance keeps reacting to updates until it
 * is disposed.
 */
using UnityEngine;

public class GameActStatus : UiComponent
{
    public GameActSubType Type;

    public int Status;

    public GameActStatus() : base(null)
    {
    }

    public bool ActiveSelf
    {
        get
        {
            var isActive = false;
            // Before Init no transform is bound, so the toggle reports inactive.
            if (_trans == null)
            {
                return isActive;
            }
            isActive = _trans.gameObject.activeSelf;
            return isActive;
        }
    }

    private Transform _redPoints;
    private Transform _trans;

    public override void Dispose()
    {
        base.Dispose();
        EventMgr.Instance.RemoveEventListener<GameActSubType>((int)EgameEvent.EVENT_GAME_ACT_STATUS_UPDATE, OnUpdateGameActStatus);
    }

    public void Init(UIToggle toggle)
    {
        // Removing before adding keeps a single subscription even when Init runs more than once on
        // the same instance.
        EventMgr.Instance.RemoveEventListener<GameActSubType>((int)EgameEvent.EVENT_GAME_ACT_STATUS_UPDATE, OnUpdateGameActStatus);
        EventMgr.Instance.AddEventListener<GameActSubType>((int)EgameEvent.EVENT_GAME_ACT_STATUS_UPDATE, OnUpdateGameActStatus);

        var __trans = toggle.transform;
        _trans = __trans;
        var spIcon = __trans.GetComponent<UISprite>();
        var nameLabel = GetElement<UILabel>(__trans, "Lbl_name");

        // The sub-type is mapped to an id that keys the event_type config table for both the icon
        // and the translated name.
        var actID = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(Type);
        var icon = ConfigMgr.Instance.getValue(actID, "icon", "event_type");
        var optionName = I18N.T(ConfigMgr.Instance.getValue(actID, "name", "event_type"));

        spIcon.spriteName = icon;
        nameLabel.text = optionName;

        _redPoints = GetChild(toggle.transform, "redTips");
        // The red dot shows for any status other than NO_REDPOINT.
        _redPoints.SetActive(Status != (int)EGameActStatusType.NO_REDPOINT);
    }

    private void OnUpdateGameActStatus(CoreEvent<GameActSubType> arg)
    {
        // The event is raised for every sub-type, so updates for other activities are ignored.
        if (Type != arg.Data)
        {
            return;
        }

        // _redPoints is unset until Init runs, so updates arriving earlier are dropped.
        if (_redPoints)
        {
            var _pstatus = DataMgr.Instance.GetActStatus(arg.Data);
            // A result of -1 means no status is known, so Status and the marker keep their
            // previous values.
            if (_pstatus != -1)
            {
                Status = _pstatus;
                _redPoints.SetActive(Status != (int)EGameActStatusType.NO_REDPOINT);
            }
        }
    }
}
