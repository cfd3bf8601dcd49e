/// <summary>
/// UI 根 节点
/// </summary>
public enum EUIContainer : int
{
    UI_Root  = 0,   //ui根容器
    /// <summary>
    /// UI_Front is 1000, far above the EUILayer values of 100 to 300.
    /// </summary>
    UI_Front = 1000,//顶在最上层的 UI
};
