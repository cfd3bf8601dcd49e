/*
 * Fills four fixed item slots, item0 to item3, from a list of item ids. Init finds each slot's
 * label, delete button and icon and hides them. It then fills one slot per id in list order, using
 * the icon and localized name from the "magic_item_exp" config. The cards list must hold at most
 * four ids, because slots are indexed by position.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMagicfrgShowItem : MonoBehaviour
{
    List<Transform> m_item = new List<Transform>(4);
    List<UILabel> m_lbl_des = new List<UILabel>(4);
    List<GameObject> m_btn_delate = new List<GameObject>(4);
    List<UISprite> m_spr_icon = new List<UISprite>(4);

    private int fragmentcont;

    private int needcont;

    public void Init(List<int> cards)
    {
        for (int i = 0; i < 4; i++)
        {
            m_item.Add(transform.FindChild("item" + i));
            m_lbl_des.Add(m_item[i].transform.FindChild("lbl_des").GetComponent<UILabel>());
            m_btn_delate.Add(m_item[i].transform.FindChild("btn_delate").gameObject);
            m_spr_icon.Add(m_item[i].transform.FindChild("spr_icon").GetComponent<UISprite>());
            m_btn_delate[i].SetActive(false);
            m_spr_icon[i].gameObject.SetActive(false);
            m_lbl_des[i].gameObject.SetActive(false);
        }
        Inits(cards);
    }

    void Inits(List<int> cards)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            Initcard(cards[i], i);
        }
    }

    void Initcard(int id, int num)
    {
        UIEventListener.Get(m_item[num]).onClick = new UIEventListener.VoidDelegate(ButtonClick);
        // Renames the slot to "id_index", so id 501 in slot 2 becomes "501_2".
        m_item[num].name = string.Format("{0}_{1}", id, num);
        m_spr_icon[num].gameObject.SetActive(true);
        m_spr_icon[num].spriteName = ConfigMgr.Instance.getValue(id,"icon", "magic_item_exp");
        m_lbl_des[num].gameObject.SetActive(true);
        m_lbl_des[num].text = I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "magic_item_exp"));
    }

    public void ButtonClick()
    {
    }
}
