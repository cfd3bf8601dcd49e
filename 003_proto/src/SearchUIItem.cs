using UnityEngine;

/// <summary>
/// One result row of the search screen (a player or an alliance). UISearch fills the part
/// references from the row's children, then calls Inst and SetInfoShow.
/// </summary>
public class SearchUIItem : MonoBehaviour
{
    public GameObject Icon;
    public UILabel IconLv;
    public UILabel Info_a;
    public UILabel Info_b;
    public UILabel Info_c;
    public UISprite markIcon;
    public UIButton Button;
    public UILabel ButtonLable;

    /// <summary>
    /// Shows the row and its parts; a pooled row may have been hidden before it is bound again.
    /// </summary>
    public void Inst()
    {
        gameObject.SetActive(true);
        if (Icon != null) Icon.SetActive(true);
        if (markIcon != null) markIcon.gameObject.SetActive(true);
        if (Button != null) Button.gameObject.SetActive(true);
    }

    /// <summary>
    /// Writes the name line, the second line and the power figure.
    /// </summary>
    public void SetInfoShow(string infoA, string infoB, string infoC)
    {
        if (Info_a != null) Info_a.text = infoA;
        if (Info_b != null) Info_b.text = infoB;
        if (Info_c != null) Info_c.text = infoC;
    }
}
