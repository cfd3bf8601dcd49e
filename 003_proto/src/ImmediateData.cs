/// <summary>
///    用于加速完成界面的数据类，立即完成时使用
/// </summary>
public class ImmediateData
{
    /// <summary>
    /// Gold cost and time used by the instant-finish dialog.
    /// </summary>
    public int NeedGold;
    public int NeedTime;

    /// <summary>
    /// 立即完成
    /// </summary>
	public ImmediateData(int gold, int time)
	{
		NeedGold = gold;
		NeedTime = time;
	}
}
