public enum EventCamera
{
    /// <summary>
    /// Implicit values: MostFrontUICamera is 0, MainUICamera 1, ExtendUICamera 2.
    /// </summary>
    MostFrontUICamera,
    MainUICamera,//主相机UI
    ExtendUICamera,//扩展相机UI
}
