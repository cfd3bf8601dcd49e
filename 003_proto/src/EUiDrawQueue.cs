/// <summary>
/// Render queues of map drawings: a march road is drawn at 4000, the queue KindomSceneMgr gives
/// the magic roads it lays under the same RoadRoot.
/// </summary>
public enum EUiDrawQueue
{
    UI_DRAW_QUEUE_MAX_SPECIAL = 4000,
}
