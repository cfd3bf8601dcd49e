// Stands in for the game's NGUI extension UIWrapContentEx: a UIWrapContent whose items sit ColNum to a row,
// rows OffsetY apart.
public class UIWrapContentEx : UIWrapContent
{
	public int ColNum = 1;
	public float OffsetY = 0f;

	protected override int columnCount { get { return ColNum; } }
	protected override float rowOffset { get { return OffsetY != 0f ? OffsetY : cellHeight; } }
}
