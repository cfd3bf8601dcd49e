/*
 * Grid cell helpers. CellOrd holds integer cell indices and converts them to offset real
 * coordinates, and CellReal measures straight-line distance.
 */
using UnityEngine;

public class CellReal
{
	public float x;
	public float y;
	public CellReal()
	{
        
	}
	public CellReal(float _x,float _y)
	{
		x = _x;
		y = _y;
	}
	public float Distance(CellReal other)
	{
		float xSub = this.x  - other.x;
		float ySub = this.y  - other.y;
		return Mathf.Sqrt (xSub*xSub+ySub*ySub);
	}
}
public class CellOrd
{
	public int x;
	public int y;
	public CellOrd()
	{
	}
	public CellOrd(Vctor2 vec)
	{
		x = vec.x;
		y = vec.y;
	}
	public CellReal GetReal()
	{
		CellReal p = new CellReal ();
		
		float s3 = 0.8660254f;

		p.x = x;
		// Odd columns are shifted. For x=1, y=2 this gives 2.3094 + 0.57735 = 2.88675, and for
		// x=2, y=2 it gives 2.3094.
		p.y = y * 1.1547f + x % 2f * s3 / 1.5f;
		return p;
	}
}
