/*
 * Debug takes a format and arguments but has an empty body, so calls output nothing.
 */
using UnityEngine;

public class LogUtil {
	public LogUtil() {}

	public static void Debug(string fmt, params object[] args) {
	}
}
