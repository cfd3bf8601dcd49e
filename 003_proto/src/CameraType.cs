public enum CameraType
{
    /// <summary>
    /// Values 2 to 5 run from the bottom UI camera up to the top one.
    /// </summary>
    MainCamera = 0,   //游戏主摄像机
    KingdomCamera = 1,
    MainUiCamera = 2, //UI最底层相机
    ExtendUiCamera = 3,//UI 弹出框相机
    ExtendUiCamera2 = 4,//UI 弹出框相机2
    MostUiCamera = 5, //UI 顶层相机
};
