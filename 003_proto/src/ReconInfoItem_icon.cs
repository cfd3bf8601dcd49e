/*
 * Recon row like the plain two-label row, with an extra sprite; ShowIcon sets it by name, and the
 * label methods leave it unchanged.
 */
using UnityEngine;

public class ReconInfoItem_icon : MonoBehaviour {
    public UISprite Icon;
    public UILabel Title;
    public UILabel Value;

    public void ShowInfo_DoubleType(string title, string value)
    {
        Title.text = title;
        Value.text = value;
    }

    public void ShowInfo_AloneType(string info)
    {
        Value.text = string.Empty;
        Title.text = info;
    }
    public void ShowIcon(string IconName)
    {
        Icon.spriteName = IconName;
    }
}
