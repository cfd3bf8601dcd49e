/*
 * Builds a vertical list of labelled on/off switch rows inside a table and sizes a background
 * widget to fit them. Each AddSubItem overload clones a hidden template, fills its label, switch
 * and optionally an icon, and parents it to the grid, counting rows in _count. Call Reposition
 * after adding rows so the table lays them out and the widget and anchor follow the new height.
 */
using UnityEngine;

public class SystemItem : MonoBehaviour
{
    public UITable _grid;
    public UIAnchor _anchor;
    public UIWidget _widget;
    public Transform _item1;
    public Transform _item2;
    public UILabel _title;

    /// <summary>
    /// Rows created by either overload; nothing here decrements it, so it only grows and drives the
    /// widget height in Reposition.
    /// </summary>
    int _count;

    public Transform AddSubItem(string desc, bool value)
    {
        // A null clone returns before _count changes, so failed clones don't affect the height.
        Transform item = _item2.InstantiateObj();
        if (item == null)
            return null;
        item.SetActive(true);
        _count++;

        Transform t = item.transform;

        UILabel lbl = t.FindChild("lbl_Exp").GetComponent<UILabel>();
        lbl.text = desc;

        mSwitchButton btn = t.FindChild("SwitchBtn").GetComponent<mSwitchButton>();
        btn.value = value;

        // Local position and scale are reset after parenting so the clone starts at the grid
        // origin at unit size; the table places it on Reposition.
        item.transform.parent = _grid.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }

    public Transform AddSubItem(string icon, string desc, bool value)
    {
        // Uses the _item1 template, which must also have an "Icon" sprite child.
        Transform item = _item1.InstantiateObj();
        if (item == null)
            return null;
        item.SetActive(true);
        _count++;

        Transform t = item.transform;

        UILabel lbl = t.FindChild("lbl_Exp").GetComponent<UILabel>();
        lbl.text = desc;

        mSwitchButton btn = t.FindChild("SwitchBtn").GetComponent<mSwitchButton>();
        btn.value = value;

        UISprite sprIcon = t.FindChild("Icon").GetComponent<UISprite>();
        sprIcon.spriteName = icon;

        item.transform.parent = _grid.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        return item;
    }

    public void Reposition()
    {
        _grid.Reposition();
        // With 3 rows the height becomes 150 * 3 + 100 = 550; with none it is 150.
        if (_count == 0)
            _widget.height = 150;
        else
            _widget.height = 150 * _count + 100;

        // Disabling and re-enabling the anchor with runOnlyOnce cleared makes it anchor again
        // against the resized widget.
        _anchor.runOnlyOnce = false;
        _anchor.enabled = false;
        _anchor.enabled = true;
    }
}
