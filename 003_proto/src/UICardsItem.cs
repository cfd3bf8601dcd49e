/*
 * Shows one magic card in the kingdom UI. Init stores the card, and Inits then finds the child
 * labels and sprites, wires the click, and fills in the cost, description, name gradient, frame,
 * icon, lock and target from table lookups. UpdateInfo and Show_UpdateInfo later rewrite the
 * description from the "magic_exp" config row keyed by id*1000+level. Init must run first so the
 * lock objects and labels exist. ButtonClick keeps a single enlarged copy in a static field shared
 * by every item, then raises an event that carries the card.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 王国魔法卡片Item
/// </summary>
public class UICardsItem : MonoBehaviour {
    private UILabel m_Lbl_MagicCont;
    private UILabel m_Lbl_des;
	private UILabel m_Lbl_Targert;
	private UILabel m_Lbl_Name;
	private UISprite m_spr_type;
    public MagicCard m_cardinfo;
    private UIButton m_button;
    private GameObject m_Lock;
    private GameObject m_Lock_bg;

    //创建一个魔法卡，用作放大显示
    private static Transform bakBigCard;

    /// <summary>
    /// 初始化,启动时调用
    /// </summary>
    /// <param name="info"></param>
    public void Init(MagicCard info) {
        m_cardinfo = info;
        Inits();
    }

    /// <summary>
    /// 更新实体（数据）
    /// </summary>
    /// <param name="info"></param>
    public void UpdateInfos(MagicCard info)
    {
        // Only swaps the data; nothing on screen is refreshed until another update or Init runs.
        m_cardinfo = info;       
    }

    /// <summary>
    /// 更新信息并描述
    /// </summary>
    /// <param name="info"></param>
    /// <param name="_isRelease">是否解锁</param>
    public void UpdateInfo(MagicCard info, bool _isRelease)
    {
        m_cardinfo = info;
        ///魔法卡价格等等的
        FGetTableValue.Add_Table_info(m_cardinfo);

        if (_isRelease)
        {
            m_Lock.SetActive(false);
            m_Lock_bg.SetActive(false);
        }

        // Row key example: id 12 at level 3 gives 12003. A "change" value of "0" makes
        // GetAttribute fall back to a duration.
        string _Change = ConfigMgr.Instance.getValue(m_cardinfo.id * 1000 + m_cardinfo.level, "change", "magic_exp");
        // Desc is a format string whose {0} receives the attribute; the outer format wraps it in
        // black colour tags.
        SetDesc(string.Format("[000000]{0}[-]", string.Format(m_cardinfo.Desc, GetAttribute(_Change, m_cardinfo.level))));
    }

    /// <summary>
    /// 显示升级信息
    /// </summary>
    public void Show_UpdateInfo()
    {

        // Looks up the next level (id 12 at level 3 gives 12004) so the upgraded value can be
        // previewed, coloured FF3A66 inside the black text.
        string _Change = ConfigMgr.Instance.getValue(m_cardinfo.id * 1000 + m_cardinfo.level + 1, "change", "magic_exp");
        string _color = string.Format("[FF3A66]{0}[-]", GetAttribute(_Change, m_cardinfo.level + 1));
        SetDesc(string.Format("[000000]{0}[-]", string.Format(m_cardinfo.Desc, _color)));
    }

    private void SetDesc(string desc) {
       if (m_Lbl_des) {
           m_Lbl_des.text = desc;
       }
        else {
           // A missing label is logged instead of thrown, so description updates never fail here.
           Log.ETag("ui", "m_Lbl_des is null");
       }
    }


	/// <summary>
	/// 初始化，添加事件，更新数据
	/// </summary>
	private void Inits()
    {
        // Each child must exist under these exact names, or the dereference throws.
        m_Lock = transform.FindChild("spr_Lock").gameObject;
        m_Lock_bg = transform.FindChild("spr_Lock_bg").gameObject;
		m_Lbl_MagicCont = transform.FindChild("Lbl_MagicCont").GetComponent<UILabel>();
		m_Lbl_des = transform.FindChild("Lbl_des").GetComponent<UILabel>();
		m_Lbl_Name = transform.FindChild("Lbl_Name").GetComponent<UILabel>();
		m_Lbl_Targert = transform.FindChild("Lbl_Targert").GetComponent<UILabel>();
		m_spr_type = transform.FindChild("spr_bg").GetComponent<UISprite>();
		m_button = GetComponent<UIButton>();
        if (m_button != null)
        {
            // Clicking the button routes to ButtonClick.
            EventDelegate eventDelegate = new EventDelegate(ButtonClick);
            m_button.onClick.Add(eventDelegate);
        }

        m_Lbl_MagicCont.text = m_cardinfo.consumption.ToString();
        // The first description uses the card's own Arrtibute field, not the config "change"
        // column.
        SetDesc(string.Format("[000000]{0}[-]", string.Format(m_cardinfo.Desc, GetAttribute(m_cardinfo.Arrtibute, m_cardinfo.level))));
        m_Lbl_Name.text = I18N.T(FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "key_name"));

        //渐变色
        List <int> color_top = FGetTableValue.Get_magic_skill_Color(m_cardinfo.id, "colour_top");
        List <int> color_bottom = FGetTableValue.Get_magic_skill_Color(m_cardinfo.id, "colour_bottom");

        // Table colours are 0–255 integers scaled to Unity's 0–1 range; each list needs at least
        // three entries.
        m_Lbl_Name.gradientTop = new Color(color_top[0] / 255f, color_top[1] / 255f, color_top[2] / 255f);
        m_Lbl_Name.gradientBottom = new Color(color_bottom[0] / 255f, color_bottom[1] / 255f, color_bottom[2] / 255f);

        //卡牌框
        m_spr_type.spriteName = FGetTableValue.Get_magic_skill_Str(m_cardinfo.id, "frame");

        //魔法卡图标
        UIUsefulTool.Set_Magic_Card_Icon(transform, m_cardinfo.id);

        //花费大于10费字符串就缩小点
        if (m_cardinfo.consumption >= 10)
        {
            // Costs of 10 or more have two digits, so the label shrinks to 80% to fit.
            m_Lbl_MagicCont.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }

        //状态标识 0，没解锁1，3，解锁未拥有 2； 4，解锁拥有
        if (m_cardinfo.card_State > 0)
        {
            // Any state above 0 hides both lock overlays.
            m_Lock.SetActive(false);
            m_Lock_bg.SetActive(false);
        }

        Set_Card_Targert();
    }

    /// <summary>
    /// 魔法作用对象
    /// </summary>
    private void Set_Card_Targert()
    {
        string _Effect_Targert = FGetTableValue.Get_Buff_Effect_Str(m_cardinfo.id, "target");
        // Target codes "1" to "5" map to localized keys; any other value leaves the label text
        // unchanged.
        switch (_Effect_Targert)
        {
            case "1":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_8");
                break;
            case "2":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_9");
                break;
            case "3":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_10");
                break;
            case "4":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_11");
                break;
            case "5":
                m_Lbl_Targert.text = I18N.T("magic_name_guide_12");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 判断是否显示持续时间
    /// </summary>
    /// <param name="_change"></param>
    /// <param name="_level"></param>
    private string GetAttribute(string _change ,int _level)
    {
        // Any value other than "0" is shown as is; "0" means the duration from value_1 is shown
        // instead, and int.Parse throws if value_1 is not an integer.
        if (_change != "0")
        {
            return string.Format("{0}", _change);
        }
        return UnityEngineExtends.Convert_time(int.Parse(ConfigMgr.Instance.getValue(m_cardinfo.id*1000 + _level, "value_1", "magic_exp")));
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    public void ButtonClick()
    {
        // Acts only while the magic cards page is open.
        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null)
        {
            if (bakBigCard)
            {
                // The previous copy is destroyed, so at most one enlarged card exists across all
                // items.
                UnityEngineExtends.DestroyImmediateObj(bakBigCard);
            }
            bakBigCard = UnityEngineExtends.InstantiateObj(KindomSceneMgr.Instance.mCardsItem);
            bakBigCard.name = "bakBigCard";

            // The copy becomes a sibling with the same local position, scale and rotation, so it
            // starts exactly over this card.
            bakBigCard.transform.parent = this.transform.parent;
            bakBigCard.transform.localScale = this.transform.localScale;
            bakBigCard.transform.localPosition = this.transform.localPosition;
            bakBigCard.transform.rotation = this.transform.rotation;

            // Storing the copy on the card lets event listeners reach it.
            m_cardinfo.go = bakBigCard;

            // Listeners of EventMagicCardUpdateCards receive this card's data together with the
            // new copy.
            EventMgr.Instance.DispatchEvent<MagicCard>(new CoreEvent<MagicCard>((int)ModuledEventId.EventMagicCardUpdateCards, m_cardinfo));
        }
    }
}
