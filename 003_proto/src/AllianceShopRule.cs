/*
 * A static rules popup for the alliance shop. The constructor fills the title and four description
 * labels from I18N keys, wires the dark background so a click closes it, and leaves the popup
 * hidden until the owner shows it.
 */
using UnityEngine;

public class AllianceShopRule : UiComponent
{

    public AllianceShopRule(Transform trans)
        : base(trans)
    {
        Transform CloseBg = GetChild("Bg-black");
        UILabel Title = GetElement<UILabel>("Bg_pop/Lbl-title");


        // Clicking the dark overlay is the only close path wired here.
        UIEventListener.Get(CloseBg).onClick = ClickBg;

        //设置多语言
        UILabel Lbl_1 = GetElement<UILabel>("Lbl_1");
        UILabel Lbl_2 = GetElement<UILabel>("Lbl_2");
        UILabel Lbl_3 = GetElement<UILabel>("Lbl_3");
        UILabel Lbl_4 = GetElement<UILabel>("Lbl_4");

        Title.text = I18N.T("union_116");
        Lbl_1.text = I18N.T("union_shop_ruledescription1");
        Lbl_2.text = I18N.T("union_shop_ruledescription2");
        Lbl_3.text = I18N.T("union_shop_ruledescription3");
        Lbl_4.text = I18N.T("union_shop_ruledescription4");

        // The popup is built hidden, and the texts set above stay the same across later shows.
        Hide();
    }

    void ClickBg()
    {
        Hide();
    }
}
