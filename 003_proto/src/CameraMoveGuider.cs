/*
 * Singleton guide step that pans the city camera to a land plot named by the current guide's
 * click_region config, then reports the wait as complete. StartGuide finds the plot, subscribes
 * OnMoveCameraComplete to the camera-move event and starts the move. That handler unsubscribes
 * itself and raises the wait-complete event.
 */
using System;
using UnityEngine;

public class CameraMoveGuider : BaseGuider
{
    protected CameraMoveGuider()
    {
    }

    public static void Dispose()
    {
        _ins = null;
    }

    private static CameraMoveGuider _ins;
    public static CameraMoveGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                return _ins;
            }

            _ins = new CameraMoveGuider();
            return _ins;
        }
    }

    public override void StartGuide()
    {
        ack = GuideMgr.Instance.CurrentGuideID;
        string str = ConfigMgr.Instance.getValue(ack, "click_region", "player_guide");
        if (!string.IsNullOrEmpty(str))
        {
            int region_id = 0;
            // A bracketed value such as "[12]" is a building type: the brackets are stripped to
            // give 12, and the land of that type's highest-level building is used.
            if (str.StartsWith("[") && str.EndsWith("]"))
            {
                BuildingType btype =
                    (BuildingType) int.Parse(str.Substring(1, str.Length - 2));

                CityBuildInfo info =
                    DataMgr.CurCastleInfo.BuildData.GetHighestLvBuild(btype);
                if (info == null)
                {
                    Log.ETag("guide", "cant found the type {0} build ", btype);
                }
                else
                {
                    region_id = info.LandID;
                }
            }
            else
            {
                region_id = int.Parse(str);
            }
            // Stays 0 when the building is not found, so no move starts and the completion event
            // is not raised.
            if (region_id > 0)
            {
                EventSysteam.MoveCamerMsg += OnMoveCameraComplete;
                CitySceneMgr.Instance.MainCamMoveToLand(region_id, 4);
            }

        }
        else
        {
            Log.ETag("guide", "the click_region is empty id {0}", ack);
        }
       
    }

    private void OnMoveCameraComplete()
    {
        EventSysteam.MoveCamerMsg -= OnMoveCameraComplete;
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 9);
    }

    public override void CompleteGuide()
    {

    }
}
