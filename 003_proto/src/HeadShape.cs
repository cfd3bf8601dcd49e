public enum HeadShape : int
{
    /// <summary>
    /// square is 0 and is the default shape.
    /// </summary>
    square = 0,         //矩形头像
    circular = 1,       //圆形头像
};
