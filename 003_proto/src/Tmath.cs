/*
 * Rounds floats to three or two decimals, so 1.23456 becomes 1.235 or 1.23.
 */
using UnityEngine;


public class Tmath  {
	public static float floatRemoveTail(float f){
		return Mathf.RoundToInt(f * 1000) / 1000.0f;
	}

	//  小数点后5位变成小数点后2位
	public static float floatChangeTail(float f){
		return Mathf.RoundToInt (f*100)/100.0f;
	}
}
