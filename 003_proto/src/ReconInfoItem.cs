/*
 * Two-label recon row that shows a title and a value, or puts a single text in the title and
 * clears the value.
 */
using UnityEngine;

public class ReconInfoItem : MonoBehaviour {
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
}
