/*
 * Collapsible tab list. Each AFoldTabs shows or hides its background and element children when its
 * button is clicked, then fires a static delegate that makes every live AFoldWidget rebuild each
 * tab's element list and restack the tabs. Order matters: IsUnfold is flipped before the delegate
 * runs, and each tab is placed from the already-updated position of the tab above it.
 */
using UnityEngine;

using System.Collections.Generic;

public class AFoldTabs : MonoBehaviour
{
    public int TabID;
    public int ChildNum;
    public GameObject Sprite_Bg;
    public GameObject UpDownButton;
    public bool IsUnfold = true;
    public List<GameObject> SelfElementGroup = new List<GameObject>();

    private void Awake()
    {
        if (UpDownButton)
        {
            UIEventListener.Get(UpDownButton.transform).onClick = UpDownButtonFunc;
        }
        else
        {
            Log.ETag("build", "UpDownButton is null");
        }
    }

    private void UpDownButtonFunc()
    {
        if (IsUnfold)
        {
            Sprite_Bg.SetActive(false);

            foreach (var TempItem in SelfElementGroup)
            {
                TempItem.SetActive(false);
            }
        }
        else
        {
            Sprite_Bg.SetActive(true);
            // The background grows 60 units per element plus one for the header, so 3 elements
            // give 240. The count comes from the list filled by the last relayout, because the
            // list is only rebuilt inside the delegate call below.
            Sprite_Bg.GetComponent<UISprite>().height = 60*(SelfElementGroup.Count + 1);
            foreach (var TempItem in SelfElementGroup)
            {
                TempItem.SetActive(true);
            }
        }
        IsUnfold = !IsUnfold;
        AFoldWidget.De_UpdataItem();
    }

    public void Init()
    {
        // IsUnfold starts true, so the first call folds the tab.
        UpDownButtonFunc();
    }
}

public class AFoldWidget : MonoBehaviour
{
    public float FristTab_Y;
    public int TabWide;
    public int ElementWide;
    public Transform TabGridParent;
    public List<AFoldTabs> TabGroup = new List<AFoldTabs>();

    public static UpdataItemDelegate De_UpdataItem;

    public delegate void UpdataItemDelegate();

    private void Awake()
    {
        TabGridParent = transform;
        // The delegate is static, so this widget relayouts whenever any tab toggles; OnDestroy
        // removes the subscription again.
        De_UpdataItem += UpdataItem;
    }

    public void OnDestroy()
    {
        De_UpdataItem -= UpdataItem;
    }

    private void UpdataItem()
    {
        for (var i = 0; i < TabGroup.Count; i++)
        {
            TabGroup[i].TabID = i;
            // One child is left out of the count; the loop below skips children named "Tab".
            TabGroup[i].ChildNum = TabGroup[i].gameObject.transform.childCount - 1;

            TabGroup[i].SelfElementGroup.Clear();
            foreach (Transform icontrans in TabGroup[i].transform)
            {
                if (icontrans.name != "Tab")
                {
                    TabGroup[i].SelfElementGroup.Add(icontrans.gameObject);
                }
            }

            DefaultInst(i);
        }
    }

    private void DefaultInst(int Index)
    {
        if (Index > 0)
        {
            int nChildNum;
            if (TabGroup[Index - 1].IsUnfold)
            {
                nChildNum = TabGroup[Index - 1].ChildNum;
            }
            else
            {
                nChildNum = 0;
            }

            var nParentY = TabGroup[Index - 1].transform.localPosition.y;
            // Example: previous tab at y 0, TabWide 60, ElementWide 60, three children and
            // unfolded gives -240, and folded gives -60. The first tab is never moved.
            var nInsY = nParentY - (TabWide + ElementWide*nChildNum);
            TabGroup[Index].transform.localPosition = new Vector3(0, nInsY, 0);
        }
    }
}
