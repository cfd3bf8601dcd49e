using UnityEngine;
using System;

/// <summary>
/// 调试指令
/// </summary>
public class DebugUtil {
	public DebugUtil() {}

	/// <summary>
	/// 分平台执行相关接口
	/// </summary>
	/// <param name="actionPc">PC端执行代码</param>
	/// <param name="actionMobile">手机端执行代码</param>
	public static void RunTestCode(Action actionPc, Action actionMobile) {
		// Runs actionMobile whenever it is non-null, on every platform.
		if (actionMobile != null) {
			actionMobile();
		}
	}
}
