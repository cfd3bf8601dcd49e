/*
 * Tab header that sets its only label to the given string.
 */
using UnityEngine;

public class ReconInfoTab : MonoBehaviour {
    public UILabel TabTitleLable;

    public void ShowTabtitle(string Str)
    {
        TabTitleLable.text = Str;
    }
}
