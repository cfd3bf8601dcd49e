/// <summary>
/// Object layers the kingdom camera's centre ray tells apart. The map tiles ("cont" blocks) are
/// given no layer by the code, so they stay on Unity's Default layer (0); the world UI objects are
/// moved to "UIObj" (KindomSceneMgr.SetLayerRecursively).
/// </summary>
public enum Layers
{
    eLayerScene = 0,
}
