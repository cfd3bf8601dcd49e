/*
 * Builds the guide's magic-card screen. Awake subscribes to the RePosCard and PressCard events,
 * and OnDestroy unsubscribes from both. StartInst must then run InstInfo, InstCardInfo and
 * InitReady in that order: each step relies on the child references or the card list filled by the
 * step before it. One card is made for each player_guide_plot config key and cloned from the
 * CardsItem template under myCard. UpdateShow then fans the cards out one at a time. RePosCardFunc
 * moves a card back into its slot and shows the slide highlight again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class GuideUseMagicUI : MonoBehaviour
{
    /// <summary>
    /// This is the spacing between neighbouring cards. InstInfo multiplies it by Screen_Scale each
    /// time it runs, so a second call would scale it twice.
    /// </summary>
    private float xOffset = 127f;

    private Transform drag_fx;
    private Transform slide_fx;
    public bool isRelease = true;

    private Transform m_Tar_BuffGrid;

    private GameObject m_bar_item;
    private Transform m_CardGrid;
    private GameObject m_myCard;
    private TweenPosition m_TP_Bottom;
    private GameObject m_card_info;

    private UILabel m_lbl_Tar;
    private UILabel m_lbl_My;
    private Transform mCardsItem;

    GameObject m_Keep_Buff;

    /// <summary>
    /// 任务魔法卡基本信息
    /// </summary>
    /// id = 行ID
    /// level = 行等级
    /// consumption = 消耗的对应魔法值
    public uint id;
    public int level;
    public int consumption;
    public int rarity;
    public int tower_level;
    public int item;
    public int Stars;
    public int wait_time;
    public int keep_time;
    public float Arrtibute; // 属性加成 
    public int rarity_consumption;
    public int exp;
    public bool isTowerLevel_R;
    public bool isCanPlay;

    /// <summary>
    /// 自身卡牌信息
    /// </summary>
    private List<MagicCard> selfCardInfo = new List<MagicCard>();

    /// <summary>
    /// Holds the cloned card transforms in config-key order. Each one is named with its card id,
    /// which ResetCardPosition parses back with int.Parse.
    /// </summary>
    List<Transform> m_cards = new List<Transform>();

    public void Awake()
    {
        EventSysteam.RePosCard += RePosCardFunc;
        EventSysteam.PressCard += PressCardFunc;
    }

    public void StartInst()
    {
        InstInfo();
        InstCardInfo();
        InitReady();
    }

    public void OnDestroy()
    {
        EventSysteam.RePosCard -= RePosCardFunc;
        EventSysteam.PressCard -= PressCardFunc;
    }

    /// <summary>
    /// 重新摆放卡片
    /// </summary>
    /// <param name="cardID"></param>
    private void RePosCardFunc(int cardID)
    {
        ResetCardPosition(cardID);
        slide_fx.gameObject.SetActive(true);
        slide_fx.localPosition = slide_fx.GetComponent<TweenPosition>().from;
    }

    /// <summary>
    /// With a single card, that card returns to myCard. Otherwise the matching card moves to its
    /// left neighbour's position plus one scaled xOffset step; the first card instead moves to the
    /// second card's position minus that step. Every move takes 0.5 s.
    /// </summary>
    private void ResetCardPosition(int id)
    {
        if (m_cards.Count == 1)
        {
            iTween.MoveTo(m_cards[0].gameObject, m_myCard.transform.position, 0.5f);
            return;
        }
        for (int i = 0; i < m_cards.Count; i++)
        {
            // int.Parse throws if a card's name is not numeric. InitReady sets each name from
            // card.id.
            if (int.Parse(m_cards[i].name) == id)
            {
                Vector3 pos;
                if (i >= 1)
                {
                    pos = m_cards[i - 1].position + new Vector3(xOffset, 0, 0) * 0.001757469f;
                }
                else
                {
                    pos = m_cards[i + 1].position - new Vector3(xOffset, 0, 0) * 0.001757469f;
                }
                iTween.MoveTo(m_cards[i].gameObject, pos, 0.5f);
            }
        }
    }

    /// <summary>
    /// 卡牌信息展示初始化
    /// 
    /// </summary>
    private void InstInfo()
    {
        xOffset *= Constants.Screen_Scale;

        m_Tar_BuffGrid = transform.FindChild("BuffGrid/ExpPanel/Grid_All");
        m_bar_item = transform.FindChild("BuffGrid/ExpPanel/BuffItem").gameObject;

        m_CardGrid = transform.FindChild("DesCard");
        m_myCard = transform.FindChild("myCard").gameObject;
        mCardsItem = transform.FindChild("CardsItem");

        transform.FindChild("Title/lbl_userName").gameObject.GetComponent<UILabel>().text = I18N.T("newplayer_guide_enemyname");

        m_TP_Bottom = transform.FindChild("Buttom").GetComponent<TweenPosition>();
        m_card_info = transform.FindChild("Buttom/Magic_Info").gameObject;
        m_lbl_Tar = m_card_info.transform.FindChild("lbl_Tar").GetComponent<UILabel>();
        m_lbl_My = m_card_info.transform.FindChild("lbl_My").GetComponent<UILabel>();
        transform.FindChild("Buttom/Magic_count/lbl_Num").GetComponent<UILabel>().text = DataMgr.CurCastleInfo.Res_magic.CurrentNum.ToString();

        m_Keep_Buff = transform.FindChild("Buttom/Buff_Keep").gameObject;

        // For example, a Screen_Scale of 1 gives -475, and 1.5 gives -475 + 188 * 0.5 / 2 = -428.
        // The bottom panel tweens to this y.
        float offsetY = -475 + 188 * (Constants.Screen_Scale - 1) / 2;
        m_TP_Bottom.to = new Vector3(0, offsetY, 0);
        m_TP_Bottom.enabled = true;

        drag_fx = m_myCard.transform.Find("tools/FX_huadong");
        slide_fx = m_myCard.transform.Find("tools/HighBox");
    }

    //实例化卡牌信息
    private void InstCardInfo()
    {
        // A null key list returns early, leaving selfCardInfo empty, so no cards are built.
        var cids = ConfigMgr.Instance.get_All_key("player_guide_plot");
        if (cids == null)
        {
            return;
        }

        for (int i = 0; i < cids.Count; i++)
        {
            // Consumption is read from magic_exp row key*1000+1; for example, key 12 reads row
            // 12001. int.Parse throws on a non-numeric value.
            var pid = cids[i] * 1000 + 1;
            MagicCard m_MagicCard = new MagicCard
            {
                id = cids[i],
                level = 1,
                consumption = int.Parse(ConfigMgr.Instance.getValue(pid, "consumption", "magic_exp")),
                Arrtibute = ConfigMgr.Instance.getValue(cids[i], "Arrtibute", "player_guide_plot")
            };

            selfCardInfo.Add(m_MagicCard);
        }
    }

    private void InitReady()
    {
        Log.I("build", "begin InitReady");
        //需要写死迎头
        m_myCard.transform.Find("tools/FX_huadong").SetMaterialRenderQueue(4500);
        for (int i = 0; i < selfCardInfo.Count; i++)
        {
            MagicCard card = selfCardInfo[i];
            // A failed clone is logged and skipped, so m_cards can be shorter than selfCardInfo.
            // The later i == 2 test counts config entries, not built cards.
            var cardsItem = mCardsItem.InstantiateObj(transform.position, transform.rotation);
            if (cardsItem == null)
            {
                Log.ETag("build", "mCardsItem ins fail");
                continue;
            }

            // Adds the drag behaviour with the card's data and the DesCard grid, then removes the
            // template's UIScrollView.
            cardsItem.gameObject.AddComponent<UICardsDragItem>().Init(card, m_CardGrid);
            cardsItem.GetComponent<UIScrollView>().DestroyComponent();//移除SV

            cardsItem.name = card.id.ToString();

            cardsItem.SetGridChild(m_myCard.transform, 0.75f * Constants.Screen_Scale, new Vector3(600, 0, 0), Quaternion.Euler(new Vector3(20, 0, 25)), true);
            // Any useable value other than 1 disables dragging and hides the card's sprite
            // animation.
            int canDrag = int.Parse(ConfigMgr.Instance.getValue(card.id, "useable", "player_guide_plot"));
            if (canDrag != 1)
            {
                cardsItem.GetComponent<UICardsDragItem>().enabled = false;
                cardsItem.GetComponentInChildren<UISpriteAnimation>().gameObject.SetActive(false);
            }

            //滑动判断条件
            if (i == 2)
            {
                // Only the third configured card gets this handler, which hides the slide
                // highlight as soon as that card is dragged.
                UIEventListener.Get(cardsItem).onDrag = delegate (Transform _cardsItem, Vector2 drag_Pos)
                {
                    slide_fx.gameObject.SetActive(false);
                };
            }

            cardsItem.Find("spr_bg").localPosition += new Vector3(5, 0, 0);
            m_cards.Add(cardsItem);
        }

        if (m_cards.Count > 0)
        {
            // Blocks touch for 0.5 s plus 0.2 s per card; for example, 3 cards give 1.1 s.
            // UpdateShow takes 0.4 s plus 0.2 s per card, which is 1.0 s for 3 cards.
            UIMgr.Instance.BlockingScreenTouch(0.5f + 0.2f * m_cards.Count);
        }

        StartCoroutine(UpdateShow(0.2f));

        Log.I("build", "end InitReady");
    }

    /// <summary>
    /// Waits twice the given time, then moves and rotates each card to its slot over 0.5 s, waiting
    /// the given time between cards. At the end it shows the slide highlight.
    /// </summary>
    private IEnumerator UpdateShow(float time)
    {
        if (m_cards.Count == 0)
        {
            yield return null;
        }

        yield return new WaitForSeconds(time * 2);

        float tween_time = 0.5f;
        Vector3 qua = new Vector3(0f, 0f, 0);
        for (int i = 0; i < m_cards.Count; i++)
        {
            // The slot's x offset is (2i + 1 - count) * xOffset / 2, which centres the cards on
            // myCard. With 3 cards the factors are -2, 0 and +2, giving -xOffset, 0 and +xOffset.
            Vector3 toPosition = m_myCard.transform.position + new Vector3(xOffset / 2, 0, 0) * (float)(i + 1 - m_cards.Count + i) * 0.001757469f;
            iTween.MoveTo(m_cards[i].gameObject, toPosition, tween_time);
            iTween.RotateTo(m_cards[i].gameObject, qua, tween_time);
            yield return new WaitForSeconds(time);
        }

        slide_fx.gameObject.SetActive(true);
    }

    /// <summary>
    /// Rotates each card back to zero rotation with linear easing, starting card i after a delay of
    /// time * i.
    /// </summary>
    private void ShowCard(float time)
    {
        if (m_cards.Count == 0)
        {
            return;
        }

        float tween_time = 0.5f;
        Vector3 qua = new Vector3(0f, 0f, 0);
        for (int i = 0; i < m_cards.Count; i++)
        {
            Vector3 toPosition = m_myCard.transform.position + new Vector3(xOffset / 2, 0, 0) * (float)(i + 1 - m_cards.Count + i) * 0.001757469f;
            toPosition += new Vector3(0, 0.7029876f, 0);
            m_cards[i].DOLocalRotate(qua, tween_time).SetEase(Ease.Linear).SetDelay(time * i);
        }
    }

    private void PressCardFunc(bool press)
    {
    }
}
