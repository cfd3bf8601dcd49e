/// <summary>
///    用于加速界面的数据类，直接加速时使用
/// </summary>

public class AddSpeedData  {

	/// <summary>
	/// These speed values are handed to the speed-up dialog for direct speed-up.
	/// </summary>
	public int ResExpendSpeed;
	public int TreatTimeSpeed;

    /// <summary>
    /// 直接加速
    /// </summary>
	public AddSpeedData(int exSpeed, int trSpeed)
	{
		ResExpendSpeed = exSpeed;
		TreatTimeSpeed = trSpeed;
	}
}
