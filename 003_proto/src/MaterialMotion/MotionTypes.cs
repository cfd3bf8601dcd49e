/*
 * Two enums: five material property kinds numbered 0 to 4, and three texture motion modes.
 */
namespace MaterialMotion
{
    public enum MotionPropertyType
    {
        Color = 0,
        Vector = 1,
        Float = 2,
        Range = 3,
        TexEnv = 4,
    }

    public enum TextureMotionType
    {
        scroll = 0,
        scale = 1,
        flipbook = 2,
    }
}
