/*
 * Shows what an opened magic box holds and animates each item into place. Once the UI asset loads,
 * fillContent takes the MagicBoxinfo argument. afterFillContent then wires the close button and
 * background, and InitCardInfo clones one item per card, plus an optional star entry, into
 * _mCardList. Set_Tween gives each entry its target slot and hands the list to MagicBoxTween,
 * which reports when every card's tweens have ended. The shared _stage field links these steps: a
 * background click in stage 1 skips the animations, the completion callback moves to stage 2, and
 * a further click closes the page.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 魔法宝箱界面
/// </summary>
public class UIMagicBox : UIBase
{
    #region private field

    private MagicBoxinfo _mBoxinfo;

    private Transform _mShowCard;
    private Transform _mCardItem;

    /// <summary>
    /// Card clones in creation order, with the star entry last when present; an entry's index and
    /// the list count decide its slot in GetTargetPos.
    /// </summary>
    private readonly List<Transform> _mCardList = new List<Transform>();

    private UIButton _mBtnClose;

    private Transform _magicBox;
    private MagicBoxTween _boxTween;
    /// <summary>
    /// 1 while the reveal animations run, 2 once MagicBoxTween reports them all finished; ClickBg
    /// branches on it.
    /// </summary>
    private int _stage = 1;
    #endregion

    #region private method

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "MagicBoxUI");
    }

    public override void ClickReturnBack()
    {
        // The page fades out through OnClosePanel only when IsMax() holds; otherwise the return
        // request is ignored.
        if (!IsMax())
        {
            return;
        }

        OnClosePanel();
    }

    protected override void fillContent()
    {
        _mBoxinfo = GetArgData<MagicBoxinfo>();
    }

    protected override void afterFillContent()
    {
        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicBox) != null && _mBoxinfo != null)
        {
            // 获取关闭按钮
            _mBtnClose = getElement<UIButton>("show_card/button");
            if (_mBtnClose)
            {
                _mBtnClose.gameObject.SetActive(false);

                UILabel l = getElement<UILabel>(_mBtnClose.transform, "Label");
                if (l)
                {
                    l.text = I18N.T("magic_btn_4");
                }
            }

            _mShowCard = getChild("show_card");
            _mCardItem = getChild("CardsItem");

            SetButtonClickEvent(_mBtnClose, OnClosePanel);

            Transform bgTs = getChild("Bg");
            UIEventListener.Get(bgTs).onClick = ClickBg;

            InitCardInfo();
        }
        else
        {
            Log.ETag("magic", "魔法宝箱不存在");
        }
    }

    private void ClickBg()
    {
        Log.DTag("guide","magic","stage:{0}", _stage);
        // In stage 1 a click snaps every card to its end state, and the finish callbacks that
        // StopAll drives set stage 2. In stage 2 the page closes at once, without the fade-out of
        // OnClosePanel.
        if (_stage == 1)
        {
            _boxTween.StopAll();
        }else if (_stage == 2)
        {
            Close();
        }
    }

    private void InitCardInfo()
    {

        if (_mBoxinfo == null)
        {
            Log.ETag("magic", "_mBoxinfo is null");

            Close_Page();
            return;
        }

        // 卡片
        for (int i = 0; i < _mBoxinfo.magic_cards_id.Count; i++)
        {
            Resinfo info = _mBoxinfo.magic_cards_id[i];

            if (info == null)
            {
                Log.ETag("magic", "_mBoxinfo.magic_cards_id element is null index {0}", i);
                continue;
            }

            // Cards start in state 1; the magic_exp row keyed by id * 1000 (id 7 reads row 7000)
            // supplies consumption and the change attribute, and an empty value leaves the field
            // at its default.
            MagicCard card = new MagicCard
            {
                id = info.Res_id,
                card_State = 1,
            };

            string consumption = ConfigMgr.Instance.getValue(card.id * 1000, "consumption", "magic_exp");
            if (!string.IsNullOrEmpty(consumption))
            {
                card.consumption = int.Parse(consumption);
            }

            string change = ConfigMgr.Instance.getValue(card.id * 1000, "change", "magic_exp");
            if (!string.IsNullOrEmpty(change))
            {
                card.Arrtibute = change;
            }

            // A failed clone is logged and that card skipped, so _mCardList can hold fewer entries
            // than magic_cards_id.
            Transform go = _mCardItem.InstantiateObj();
            if (go == null)
            {
                Log.ETag("magic", "InitCardInfo _mCardItem ins fail");
                continue;
            }

            go.SetGridChild_noPosition(_mShowCard);

            UILabel des = getElement<UILabel>(go, "Count/lbl_des");
            UILabel count = getElement<UILabel>(go, "Count/lbl_Count");

            des.text = string.Format("[{0}]", I18N.T(FGetTableValue.Get_magic_skill_Str(info.Res_id, "key_name")));
            // The count is wrapped in an NGUI colour tag closed by [-].
            count.text = string.Format("[{0}]X{1}[-]", "00F600", info.Res_count);
            // Any exception from adding or initialising UICardsItem is swallowed, and the clone is
            // still added to the list.
            try
            {
                go.gameObject.AddComponent<UICardsItem>().Init(card);
            }
            catch
            {
            }
            _mCardList.Add(go);
        }

        // 星星加上
        if (_mBoxinfo.magic_stars_id == null)
        {
            Log.W("No magic_stars_id . the MagicBox ID is {0}",_mBoxinfo.box);
        }
        else
        {
            Transform star = getChild("show_card/magic_Stars");
            if (star)
            {
                UILabel des = getElement<UILabel>(star, "Count/lbl_des");
                if (des)
                {
                    des.text = string.Format("[{0}]", I18N.T("magic_name_32"));
                }
                UILabel count = getElement<UILabel>(star, "Count/lbl_Count");
                if (count)
                {
                    count.text = string.Format("[{0}]X{1}[-]", "00F600", _mBoxinfo.magic_stars_id.Res_count);
                }
                _mCardList.Add(star);
            }
        }
        Set_Tween();
    }

    /// <summary>
    /// Returns the same vector for every index; Set_Tween uses it as the rotation tween's starting
    /// value.
    /// </summary>
    private Vector3 GetStartPos(int index, int total)
    {
        return new Vector3(-26f, 21f, -3.5f);
    }

    /// <summary>
    /// Rows of three, 363 units apart, starting at y 200 for up to three entries and 363 otherwise;
    /// the first row sits at z 0 and later rows at z -500. Full rows use x -203, 0, 203, a lone
    /// entry is centred and a pair uses -101 and 101. For 5 entries, index 4 is in row 1, so y =
    /// 363 - 363 = 0, z = -500 and x = line2X[4 % 3 % 2] = 101.
    /// </summary>
    private Vector3 GetTargetPos(int index, int total)
    {
        float x;

        float y = total <= 3 ? 200 : 363;

        float z = index <= 2 ? 0 : -500;

        int line = index / 3;

        y -= 363 * line;

        int[] lineX = { -203, 0, 203 };
        int[] line2X = { -101, 101 };

        if (total % 3 == 0 || (total > 3 && index < 3))
        {
            x = lineX[index % 3];
        }
        else if (total == 1 || total == 4)
        {
            x = 0;
        }
        else
        {
            x = line2X[index % 3 % 2];
        }

        return new Vector3(x, y, z);
    }

    private void Set_Tween()
    {
        for (int i = 0; i < _mCardList.Count; i++)
        {
            if (_mCardList[i] == null)
            {
                Log.ETag("magic", "_mCardList element is null index is {0}", i);
                continue;
            }

            TweenPosition tp = _mCardList[i].GetComponent<TweenPosition>();
            if (tp)
            {
                tp.to = GetTargetPos(i, _mCardList.Count);
            }

            TweenRotation tr = _mCardList[i].GetComponent<TweenRotation>();
            if (tr)
            {
                tr.from = GetStartPos(i, _mCardList.Count);
            }

            _mCardList[i].SetActive(true);

            // 设置特效
            Transform trans = _mCardList[i].FindChild("UIFX_CardPlane");
            if (trans)
            {
                trans.SetMaterialRenderQueue(4300);
            }
        }

        // The whole list, star entry included, is handed over, and its completion callback ends
        // stage 1. With an empty list it never calls back, so the page stays in stage 1.
        _boxTween = new MagicBoxTween(_mCardList);
        _boxTween.OnFinished = Finished;
        _magicBox = getChild("MagicBox");
        _magicBox.SetActive(true);
    }

    private void Finished()
    {
        if (_magicBox)
        {
            _magicBox.SetActive(false);
        }
        _stage = 2;
    }

    private void OnClosePanel()
    {
        if (_mBtnClose)
        {
            _mBtnClose.gameObject.SetActive(false);
        }

        for (int i = 0; i < _mCardList.Count; i++)
        {
            if (_mCardList[i])
            {
                // 设置消失动画
                Transform t = _mCardList[i].FindChild("UIFX_disappear");
                if (t)
                {
                    t.gameObject.SetActive(true);
                    t.SetMaterialRenderQueue(4300);
                }

                // Each card gets a new TweenAlpha fading from 1 to 0 over 0.6 s after a 2 s delay,
                // the same timing as Bg below.
                TweenAlpha alpha = (_mCardList[i]).gameObject.AddComponent<TweenAlpha>();
                alpha.from = 1f;
                alpha.to = 0f;
                alpha.duration = 0.6f;
                alpha.delay = 2.0f;
            }
        }

        Transform bg = getChild("Bg");
        if (bg)
        {
            TweenAlpha alpha = (bg).gameObject.AddComponent<TweenAlpha>();
            alpha.from = 1f;
            alpha.to = 0f;
            alpha.duration = 0.6f;
            alpha.delay = 2.0f;

            // 2.6 s is the 2 s delay plus the 0.6 s fade, so the page closes as the fade ends;
            // without Bg it closes immediately.
            Invoke("Close_Page", 2.6f);
        }
        else
        {
            Close_Page();
        }


    }

    private void Close_Page()
    {
        Close();
    }

    #endregion


}



/// <summary>
/// Raises OnFinished when the number of per-card completions first equals the card count; later
/// completions push the counter past it and do not raise it again.
/// </summary>
public class MagicBoxTween
{
    private readonly MagicCardTween[] _cards;

    public Action OnFinished;
    private int _finishCount = 0;
    public MagicBoxTween(List<Transform> gos)
    {
        _cards = new MagicCardTween[gos.Count];
        for (int i = 0, imax = gos.Count; i < imax; i++)
        {
            _cards[i] = new MagicCardTween(gos[i]);
            _cards[i].OnFinished = Finished;
        }
    }

    private void Finished()
    {
        _finishCount++;
        if (_finishCount == _cards.Length)
        {
            if (OnFinished != null)
            {
                OnFinished();
            }
        }
    }

    public void StopAll()
    {
        for (int i = 0, imax = _cards.Length; i < imax; i++)
        {
            _cards[i].Stop();
        }
    }
}


/// <summary>
/// The constructor resets rotation to identity and removes TweenRotation, so only the position and
/// scale tweens count, and OnFinished fires on the second completion.
/// </summary>
public class MagicCardTween
{
    private readonly TweenPosition _tp;
    private readonly TweenScale _ts;

    private readonly TweenRotation _tr;

    public Action OnFinished;

    private int _finishCount;

    private readonly Transform _trans;
    public MagicCardTween(Transform trans)
    {
        if (trans == null)
        {
            Log.ETag("magic", "MagicCardTween ctor go is null");
            return;
        }

        _trans = trans;

        _tp = trans.GetComponent<TweenPosition>();
        _tp.onFinished.Add(new EventDelegate(Finished));

        _ts = trans.GetComponent<TweenScale>();
        _ts.onFinished.Add(new EventDelegate(Finished));
        trans.transform.localRotation = Quaternion.identity;

        _tr = trans.GetComponent<TweenRotation>();
        if (_tr)
        {
            _tr.DestroyComponent();
            _tr = null;
        }
    }

    private void Finished()
    {
        _finishCount++;

        if (_finishCount == 2)
        {
            if (OnFinished != null)
            {
                OnFinished();
            }
        } 
    }

    public void Stop()
    {
        // Zeroing the counter lets the manual Finished calls below raise OnFinished even if the
        // tweens had already completed; each tween's end value is applied before its component is
        // destroyed.
        _finishCount = 0;
        _trans.localPosition = _tp.to;
        _tp.DestroyComponent();

        Finished();

        _trans.localScale = _ts.to;
        _ts.DestroyComponent();
        Finished();

        if (_tr)
        {
            _trans.localRotation = Quaternion.Euler(_tr.to);
            _tr.DestroyComponent();
            Finished();
        }
    }
}
