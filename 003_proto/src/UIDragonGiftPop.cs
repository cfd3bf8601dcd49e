/*
 * Shows the reward from an opened box, taking as its argument either a MagicBoxinfo or a
 * DragPopData. fillContent stores the argument, and afterFillContent builds the matching view. For
 * cards, each reward is cloned from a template, placed by GetTargetPos and animated out of a box
 * by MagicBoxTween, with _stage tracking background taps through skip, fade-out and close. For a
 * single item, the item is shown and the window closes itself after 1.9 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class UIDragonGiftPop : UIBase
{
    readonly string UIAssetName = "DragonGiftPop";

    public UIDragonGiftPop() { }

    #region 参数

    MagicBoxinfo m_Boxinfo;
    DragPopData m_dragData;

    Transform m_show_card, m_Card_item;

    UILabel m_lbl_Count_name, m_lbl_Count_count;

    UIButton m_btn_Close;
    List<Transform> m_card_list = new List<Transform>();
    /// <summary>
    /// 1 while the box animation runs, 2 once it has finished or been skipped, 3 after the fade-out
    /// has started.
    /// </summary>
    int _stage = 1;
    MagicBoxTween _boxTween;
    GameObject _magicBox;

  
    #endregion
    #region open
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", this.UIAssetName);
    }
    #endregion

    #region 事件函数
    protected override void fillContent()
    {
        // Only one of m_Boxinfo and m_dragData is set, and InitFields picks its branch from that.
        if (IsArgType(typeof(MagicBoxinfo)))
        {
            m_Boxinfo = GetArgData<MagicBoxinfo>();
        }
        else if (IsArgType(typeof(DragPopData)))
        {
            m_dragData = GetArgData<DragPopData>();
        }
    }
    public override void ClickReturnBack()
    {
        if (!IsMax()) return;
        // Only the card view reacts to back; the item view closes itself on a timer.
        if (IsArgType(typeof(MagicBoxinfo)))
        {
            OnClosePanel();
        }
    }
    protected override void afterFillContent()
    {
        Init_Data();
    }
    

    public override void Dispose()
    {
        m_Boxinfo = null;
        m_show_card = null;
        m_lbl_Count_name = null;
        m_lbl_Count_count = null;
        m_card_list = null;
        base.Dispose();
    }
   
    #endregion

    #region 函数
    void Init_Data()
    {
        InitFields();
    }

    void InitFields()
    {
        if (m_Boxinfo != null)
        {
            var bg = getChild("Bg");
            UIEventListener.Get(bg).onClick = ClickBg;
            m_btn_Close = getChild("show_card/button").GetComponent<UIButton>();
            getElement<UILabel>(m_btn_Close.transform, "Label").text = I18N.T("magic_btn_4");
            m_show_card = getChild("show_card");
            m_show_card.gameObject.SetActive(true);
            m_Card_item = getChild("CardsItem");

            // The template's UIButton is removed before cloning, so the clones carry none.
            var ubtn = m_Card_item.GetComponent<UIButton>();
            if (ubtn != null)
                UnityEngineExtends.DestroyComponent(ubtn);

            m_lbl_Count_name = getElement<UILabel>(m_Card_item.transform, "Count/lbl_des");
            m_lbl_Count_count = getElement<UILabel>(m_Card_item.transform, "Count/lbl_Count");

            SetButtonClickEvent(m_btn_Close, OnClosePanel);
            InitCardInfo();
        }
        else if (m_dragData != null)
        {
            getChild("show_card").gameObject.SetActive(false);
            var itemPoon = getChild("show_item");
            var spr = getElement<UISprite>(itemPoon, "HeroPic");
            var kuang = getElement<UISprite>(spr.transform, "kuang");
            var lblName = getElement<UILabel>(spr.transform, "lbl_Type");
            spr.spriteName = m_dragData.Icon;
            lblName.text = string.Format("{0} x{1}", m_dragData.Name, m_dragData.Cnt);
            kuang.spriteName = Utils.GetQ(m_dragData.Quality);
            spr.transform.localScale = Vector3.one;
            itemPoon.gameObject.SetActive(true);
            itemPoon.gameObject.AddComponent<ReWardShowItem>().Init(true);
            // Closes 1.9 seconds after the item is shown, with no tap needed.
            StartCoroutine(WaitClose());
        }
    }
    IEnumerator WaitClose()
    {
        yield return new WaitForSeconds(1.9f);
        Close();
    }
    /// <summary>
    /// Tap 1 skips the animation, tap 2 starts the fade-out, tap 3 closes at once; Finished also
    /// moves stage 1 to 2 when the animation ends.
    /// </summary>
    void ClickBg()
    {
        if (_stage == 1)
        {
            _stage = 2;
            _boxTween.StopAll();
        }
        else if (_stage == 2)
        {
            _stage = 3;
            OnClosePanel();
        }
        else if (_stage == 3)
        {
            _stage = 1;
            Close();
        }
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitCardInfo()
    {



        // The template's name and count labels are set before each InstantiateObj, so each clone
        // keeps its own card's text.
        for (int i = 0; i < m_Boxinfo.magic_cards_id.Count; i++)
        {
            MagicCard magic_Info = new MagicCard();
            magic_Info.id = m_Boxinfo.magic_cards_id[i].Res_id;
            magic_Info.level = 0;
            magic_Info.card_State = 1;
            Log.W("InitCardInfo info.id={0}", magic_Info.id);
            // int.Parse throws if the consumption value is missing or not a number.
            magic_Info.consumption = int.Parse(ConfigMgr.Instance.getValue(magic_Info.id * 1000, "consumption", "magic_exp"));
            Log.W("InitCardInfo Res_id={0}", m_Boxinfo.magic_cards_id[i].Res_id);
            m_lbl_Count_name.text = string.Format("[{0}]", I18N.T(FGetTableValue.Get_magic_skill_Str(m_Boxinfo.magic_cards_id[i].Res_id, "key_name")));
            m_lbl_Count_count.text = "X" + m_Boxinfo.magic_cards_id[i].Res_count.ToString();
            var itemTransform = UnityEngineExtends.InstantiateObj(m_Card_item);
            var att = ConfigMgr.Instance.getValue(magic_Info.id * 1000, "change", "magic_exp");
            if (!string.IsNullOrEmpty(att))
            {
                magic_Info.Arrtibute = att;
            }
            itemTransform.gameObject.AddComponent<UICardsItem>().Init(magic_Info);

            UIUsefulTool.SetGridChild_noPosition(itemTransform, m_show_card,0,false);
            var tmpV = itemTransform.transform.localPosition;
            // Only the grid's y is kept; x is zeroed, and the final spot comes from the position
            // tween.
            itemTransform.transform.localPosition = new Vector3(0, tmpV.y, 0);
            m_card_list.Add(itemTransform);
        }

        // The stars entry is a child already in the prefab, not a clone, and is always added last.
        if (m_Boxinfo.magic_stars_id != null)
        {
            var itemTransform = getChild("show_card/magic_Stars");
            itemTransform.transform.FindChild("Count/lbl_des").GetComponent<UILabel>().text = string.Format("[{0}]", I18N.T("magic_name_32"));
            itemTransform.transform.FindChild("Count/lbl_Count").GetComponent<UILabel>().text = m_Boxinfo.magic_stars_id.Res_count.ToString();
            m_card_list.Add(itemTransform);
        }

        Set_Tween();

    }

    void Finished()
    {
        _magicBox.SetActive(false);
        _stage = 2;
    }


    void Set_Tween()
    {

        var str = ConfigMgr.Instance.getValue(m_card_list.Count, "position", "magic_cardposition_c");
        int[] x_position = new int[6];
        if (str.Contains("|"))
        {
            string[] tmpX = str.Split('|');
            for (int i = 0; i < tmpX.Length; i++)
            {
                x_position[i] = int.Parse(tmpX[i]);
            }
        }
        else
        {
            x_position[0] = int.Parse(str);
        }
        // Every entry gets its target from GetTargetPos and rotates from zero; render queue 4300
        // puts the card effect above the base UI.
        for (int i = 0; i < m_card_list.Count; i++)
        {
            m_card_list[i].transform.GetComponent<TweenPosition>().to = GetTargetPos(i, m_card_list.Count);
            m_card_list[i].transform.GetComponent<TweenRotation>().from = GetStartPos(i, m_card_list.Count);
            m_card_list[i].SetActive(true);

            m_card_list[i].transform.FindChild("UIFX_CardPlane").SetMaterialRenderQueue(4300);
        }

        // When the tween ends, Finished hides the box and sets stage 2.
        _boxTween = new MagicBoxTween(m_card_list);

        _boxTween.OnFinished = Finished;
        _magicBox = getChild("MagicBox").gameObject;
        _magicBox.SetActive(true);
        _magicBox.transform.SetMaterialRenderQueue(4300);
    }

    Vector3 GetStartPos(int index, int total)
    {
        return Vector3.zero;
    }

    /// <summary>
    /// Grid of up to 3 per row, rows 363 apart; the top row sits at y 200 when there are at most 3
    /// entries, else at 363. Full rows use x -203, 0, 203; a lone last entry is centred and a pair
    /// uses -101, 101. E.g. total 5, index 4: row 1, y 0, twoLine[4%3%2 = 1] gives (101, 0).
    /// </summary>
    Vector3 GetTargetPos(int index, int total)
    {
        float posX;
        float posY = total <= 3 ? 200 : 363;

        int rol = index / 3;
        posY -= 363 * rol;

        int[] oneLine = new int[] { -203, 0, 203 };
        int[] twoLine = new int[] { -101, 101 };

        // && binds tighter, so this means a multiple of 3, or the first row when there are more
        // than 3 entries.
        if (total % 3 == 0 || total > 3 && index < 3)
        {
            posX = oneLine[index % 3];
        }
        else if (total == 1 || total == 4)
        {
            posX = 0;
        }
        else
        {
            posX = twoLine[index % 3 % 2];
        }

        return new Vector3(posX, posY);
    }

    /// <summary>
    /// 关闭界面的方法
    /// 点击关闭按钮对应的方法
    /// </summary>
    void OnClosePanel()
    {
        // Each card plays its disappear effect and fades from 1 to 0 over 0.6 s after a 2 s delay,
        // and the background does the same.
        m_btn_Close.gameObject.SetActive(false);
        for (int i = 0; i < m_card_list.Count; i++)
        {
            if (m_card_list[i] == null)
            {
                continue;
            }
            var ftween = m_card_list[i].transform.FindChild("UIFX_disappear");
            if (ftween)
            {
                ftween.gameObject.SetActive(true);
                ftween.SetMaterialRenderQueue(4300);
            }
            var tfa = m_card_list[i].gameObject.AddComponent<TweenAlpha>();
            tfa.from = 1f;
            tfa.to = 0f;
            tfa.duration = 0.6f;
            tfa.delay = 2f;
        }

        var bg = getChild("Bg");
        if (bg)
        {
            var atad = bg.gameObject.AddComponent<TweenAlpha>();
            atad.from = 1f;
            atad.to = 0f;
            atad.duration = 0.6f;
            atad.delay = 2f;

            // 2.6 s is the 2 s delay plus the 0.6 s fade; Invoke finds the method by name, so
            // Close_Page must keep its name.
            Invoke("Close_Page", 2.6f);
        }
        else
        {
            Close_Page();
        }

    }

    void Close_Page()
    {
        Close();
    }

    #endregion
    

}
/// <summary>
/// Item reward built by OpenMagicBoxResp for type 4; Quality holds the rare value passed to
/// Utils.GetQ for the frame sprite.
/// </summary>
public class DragPopData
{
    public UISprite Spr;
    public string Name;
    public string Icon;
    public string Quality;
    public int Cnt;
}
