/*
 * Holds global version strings, game and platform identifiers, dialog result codes, the level cap,
 * and a screen size and scale that can change.
 */
using UnityEngine;
public static class Constants
{
    public  const string GameVersion = "0.1.0";
    public  const string AssetsVersion = "0.1.0";
    public  const string CoreVersion = "0.1.0";
    public  const string DataVersion = "0.1.0";
	public	const string GameId = "111111";
	public	const string PlatfromId = "1";
	public	const string GameName = "";
	
    public	const int ID_OK = 1;
    public	const int ID_CANCEL = 0;
    public  const int Max_Level = 21;
    /// <summary>
    /// Unlike the consts above, these three are writable statics, so runtime code can change them.
    /// </summary>
    public static float Screen_Weight = 640;
    public static float Screen_Height = 1136;
    public static float Screen_Scale = 1;
}
