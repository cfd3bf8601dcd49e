// Stands in for NGUI's UIDrawCall: the render queue a panel's widgets are drawn at (nothing is drawn).
public class UIDrawCall
{
	public enum Clipping
	{
		None = 0,
		TextureMask = 1,
		SoftClip = 3,
		ConstrainButDontClip = 4,
	}

	public UIPanel panel;
	public int renderQueue = 3000;
}
