/// <summary>
/// Plain record pairing an integer level with a tip string.
/// </summary>
public class TipData
{
	public int Level;
	public string Tip;

	public TipData()
	{
	}
}
