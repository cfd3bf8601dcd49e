/// <summary>
/// UI 层级
/// </summary>
public enum EUILayer : int
{
	/// <summary>
	/// A higher number means a higher layer: Top 300, Mid 200, Bottom 100.
	/// </summary>
	UI_Top 			= 300,
	UI_Mid 			= 200,
	UI_Bottom 		= 100,
};
