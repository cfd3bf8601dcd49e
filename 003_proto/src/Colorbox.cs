/*
 * Clickable color swatch: a click on the transform passes this instance to OnClickItem, and
 * ShowPress toggles the Onpress child to mark the color identified by ColorId.
 */
using System;
using UnityEngine;

public class Colorbox
{
    public Action<Colorbox> OnClickItem;
    private readonly Transform _colorOnpress;

    public Colorbox(Transform trans, int colorId)
    {
        UIEventListener.Get(trans).onClick = OnClick;
        ColorId = colorId;
        var gfg = new GameObjectFinder(trans);
        _colorOnpress = gfg.GetChild("Onpress");
    }

    public int ColorId { get; private set; }

    public void OnClick()
    {
        if (OnClickItem != null)
        {
            OnClickItem(this);
        }
        else
        {
            Log.ETag("alliance", "please set OnClickItem");
        }
    }

    public void ShowPress(bool show)
    {
        _colorOnpress.SetActive(show);
    }
}
