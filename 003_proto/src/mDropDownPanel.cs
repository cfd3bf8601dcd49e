/*
 * Drives a collapsible list panel. Items are parented into a grid, and RefreshPanel sizes the
 * visible widget from the grid's child count. Unfold tweens that widget's height between a
 * two-item folded height and the full height, swapping the button and arrow sprites. InitFields
 * must run first: it stores every widget reference, hooks Unfold to the button click and
 * subscribes to a task down-state event whose bool is the wanted open state. IsOpening is shared
 * by all methods, and StartHeight and EndHeight are set only by RefreshPanel, so it must run
 * before the first Unfold.
 */
using DG.Tweening;
using UnityEngine;

//挂载于panel_fold panel_unfold 下
public class mDropDownPanel : MonoBehaviour
{
    //动态item添加至的panel
    UIWidget viewPanel;

    UIButton btn_Unfold;
    UIGrid ItemGrid;
    UILabel lbl_ItemNum;
    UISprite arrow;

    int ItemHeight;
    /// <summary>
    /// Heights in widget units: StartHeight is the folded size of two items, EndHeight the open
    /// size of every grid child; both are recomputed in RefreshPanel.
    /// </summary>
    int StartHeight;
    int EndHeight;

    /// <summary>
    /// The running height tween, kept so Unfold can kill it before starting the opposite one.
    /// </summary>
    Tweener tweenerViewPanelHeight;

    /// <summary>
    /// True means expanded; the panel starts expanded, and RefreshPanel and MsgDownState both read
    /// this flag.
    /// </summary>
    [HideInInspector]
    public bool IsOpening = true;

    public void InitFields(UIWidget panel, UIButton btn, UIGrid grid, UILabel itemNum, int itemHeight)
    {
        viewPanel = panel;
        btn_Unfold = btn;
        ItemGrid = grid;
        ItemHeight = itemHeight;

        lbl_ItemNum = itemNum;
        // Requires a child named Arrow with a UISprite under the button, or this line throws.
        arrow = btn_Unfold.transform.Find("Arrow").GetComponent<UISprite>();

        // The delegate finds Unfold by method name on this component, so renaming Unfold breaks
        // the click.
        EventDelegate LeagueMemberCountdown = new EventDelegate(this, "Unfold");

        btn_Unfold.onClick.Add(LeagueMemberCountdown);

        // Removed again in OnDestroy, so the event manager keeps no handler for a destroyed
        // component.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_TASK_DOWN_STATE, MsgDownState);
    }

    void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_TASK_DOWN_STATE, MsgDownState);
    }

    void MsgDownState(CoreEvent<bool> e)
    {
        // Ignores the request when the panel is already in the asked state or holds two or fewer
        // items, which fit without folding; otherwise the click delegates run Unfold, which flips
        // IsOpening to match e.Data.
        if (e.Data == IsOpening || ItemGrid.transform.childCount <= 2)
        {
            Debug.Log("不满足打开条件");
            return;
        }
        EventDelegate.Execute(btn_Unfold.onClick);
    }

    public void SetItem(Transform item)
    {
        if (ItemGrid != null)
        {
            UIUsefulTool.SetGridChild(item, ItemGrid.transform, true);
        }
    }

    /// <summary>
    /// 生成动态item后，调用该方法刷新height参数
    /// </summary>
    public void RefreshPanel()
    {
        // Repositioning first lays out any items just added through SetItem before they are
        // counted.
        ItemGrid.Reposition();

        int count = ItemGrid.transform.childCount;
        // Items beyond the first two are the ones hidden when folded; e.g. ItemHeight 60 and 5
        // children give label 3, StartHeight 120 and EndHeight 300.
        int spanItemCount = count - 2;

        if (count > 0)
        {
            viewPanel.gameObject.SetActive(true);
            // With two or fewer items the panel is sized to fit them exactly, and the fold button
            // and count label are hidden.
            if (count <= 2)
            {
                lbl_ItemNum.text = "0";
                viewPanel.height = ItemHeight * count;
                btn_Unfold.gameObject.SetActive(false);
                lbl_ItemNum.gameObject.SetActive(false);
            }
            else
            {
                //展示数 = item数 - 间隔数

                lbl_ItemNum.text = spanItemCount.ToString();
                StartHeight = ItemHeight * 2;
                EndHeight = ItemHeight * count;

                // The hidden-item count is shown only while folded.
                lbl_ItemNum.gameObject.SetActive(!IsOpening);
                // When expanded, the full height is applied at once along with the open-state
                // sprites; when folded, the current height is left as it is.
                if (IsOpening)
                {
                    viewPanel.height = EndHeight;

                    btn_Unfold.normalSprite = "Spr_Main_Renwushu1";
                    arrow.spriteName = "Spr_Main_Renwushu02";
                    arrow.depth = 9;
                    arrow.transform.localPosition = new Vector3(0, -40, 0);

                }
                btn_Unfold.gameObject.SetActive(true);
            }
        }
        else if (count == 0)
        {
            // With no items both heights are zeroed, so a later Unfold tweens to zero, and the
            // panel is hidden.
            StartHeight = 0;
            EndHeight = 0;
            viewPanel.gameObject.SetActive(false);
        }

        // Raised in every case, including an empty grid, so listeners can reposition after the
        // height change.
        EventSysteam.RaiseUpdateBtnPositionY();
    }

    public void Unfold()
    {
        // Killing the running tween stops two tweens from writing viewPanel.height at once when
        // the button is clicked mid-animation.
        if (tweenerViewPanelHeight != null)
        {
            tweenerViewPanelHeight.Kill();
        }

        // The flag flips before the tween starts, so it already holds the target state while the
        // animation runs.
        IsOpening = !IsOpening;

        if (IsOpening)
        {
            tweenerViewPanelHeight = DOTween.To(() => viewPanel.height,
                                  x =>
                                  viewPanel.height = x,
                                  EndHeight, 0.2f)
                                  .OnComplete(delegate
                                  {
                                      // Unity's overloaded null check skips the sprite update if
                                      // the button was destroyed during the 0.2 second tween.
                                      if (btn_Unfold)
                                      {
                                          btn_Unfold.normalSprite = "Spr_Main_Renwushu1";
                                          arrow.spriteName = "Spr_Main_Renwushu02";
                                          arrow.transform.localPosition = new Vector3(0, -40, 0);
                                          lbl_ItemNum.gameObject.SetActive(false);
                                      }
                                  });
        }
        else
        {
            // Folding shrinks the panel to StartHeight and, on completion, restores the folded
            // sprites and shows the hidden-item count.
            tweenerViewPanelHeight = DOTween.To(() => viewPanel.height,
                                  x =>
                                  viewPanel.height = x,
                                  StartHeight, 0.2f)
                                  .OnComplete(delegate
                                  {
                                      if (btn_Unfold)
                                      {
                                          btn_Unfold.normalSprite = "Spr_Main_Renwushu";
                                          arrow.spriteName = "Spr_Main_Renwushu01";
                                          lbl_ItemNum.gameObject.SetActive(true);
                                          arrow.transform.localPosition = new Vector3(0, -20, 0);
                                      }
                                  });
        }
    }
}
