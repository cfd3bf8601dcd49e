/*
 * Wraps UnityEngine.Random: Initialize seeds it with seconds since midnight, and Rand gives 1 to
 * 9999 or a value in [Min, Max).
 */
using UnityEngine;

public class RandUtils {
	public RandUtils() {}

	public static void Initialize() {
		Random.seed = (int)System.DateTime.Now.TimeOfDay.TotalSeconds;
	}

	public static int Rand() {
		return Random.Range(1, 10000);
	}

	//生成[min, max)之间的一个随机数
	public static int Rand (int Min, int Max) {
		return Random.Range(Min, Max);
	}
}
