/*
 * Collects shared colour values: named six-digit RGB hex strings with no '#' or alpha, and one
 * rarity table of semi-transparent Unity Color values.
 */
#region

using UnityEngine;

#endregion

/// <summary>
/// The inline samples show the strings in use, with '#' and an alpha pair added, so 00F600 appears
/// as #00F600FF. ItemRare1 follows the white, green, blue, purple, orange, red order from its
/// summary, so a rarity index 0 to 5 picks a colour and any other index throws. Its alphas run from
/// about 0.5 to 0.78, and the last two entries are the most opaque. Because it is a public static
/// field and not a const, any code can replace the array or edit its entries at runtime.
/// </summary>
public static class ColorValue
{
    //红色1
    public const string Red_Color = "FF2200";
    //红色2
    public const string Red_Color2 = "6D0000";
    //红色3
    public const string Red_Color3 = "781000";
    //纯白
    public const string White_Pure = "FFFFFF";
    //绿明色
    public const string Green_Bright_Color = "00F600"; //<font color=#00F600FF>
    //绿暗色
    public const string Green_Dim_Color = "008F01"; //<font color=#008F01FF>
    //绿深
    public const string Green_Deep_Color = "003d11"; //Prefabs/UI/CommonUI/listbg8
    //绿深
    public const string Green_Deep_Color2 = "004400"; //Prefabs/UI/CommonUI/listbg8
    //棕色
    public const string Brown_Color = "381600";
    //棕色明
    public const string Brown_Dim_Color = "D4AC8C";
    //蓝
    public const string Blue_Color = "4485ff";
    //黑
    public const string Black_Color = "010101";
    //紫
    public const string Purple_Color = "AE00CD";
    //金色
    public const string Gold_Color = "FFF300"; //<color=#FFF300ff>
    //银
    public const string Gray_Color = "C1C1C1";
    //深灰
    public const string Gray_Color2 = "1C1C1C";
    //暗白
    public const string Label_Color = "FBFFC9";
    //金明
    public const string Gold_M_Color = "F2E32E";
    //扇内区域名称
    public const string Blue_Y_name_Color = "00BDFF";
    //扇外区域名称
    public const string Red_E_name_Color = "FF391A";
    //自己所在区域名称
    public const string Green_F_name_Color = "00F47B";
    //浅黑
    public const string Black_shallow_Color = "5b5955";
    //基金金光
    public const string FundGoldColor = "FFD46D";
    //运营玩儿法字体颜色
    public const string C1 = "C99E6D";
    /// <summary>
    /// 品质色【白，绿，蓝，紫，橙，红】
    /// </summary>
    public static Color[] ItemRare1 = new Color[] { new Color(1f, 1f, 1f, 0.5921569f), new Color(0f, 0.9607843f, 0.21960784f, 0.5921569f), new Color(0f, 0.70980394f, 0.9607843f, 0.5921569f), new Color(0.99215686f, 0.34509805f, 1f, 0.5058824f), new Color(1f, 0.49019608f, 0f, 0.78431374f), new Color(1f, 0f, 0f, 0.78431374f) };
}
