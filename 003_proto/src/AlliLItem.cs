/*
 * Wraps one language row in a list. The constructor finds the flag, name label and tick under the
 * given transform, and sends clicks on both the frame and the background to OnClicked. Init fills
 * the row from one config entry and hides the tick, and SetCheck shows or hides the tick
 * afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AlliLItem
{
    private readonly UISprite _flag;
    private readonly UILabel _laName;
    private readonly Transform _checkBoxSp;

    public Action<AlliLItem> OnClicked;

    public AlliLItem(Transform trans)
    {
        GameObjectFinder gfg = new GameObjectFinder(trans);
        _flag = gfg.GetElement<UISprite>("ICON_flag");
        _laName = gfg.GetElement<UILabel>("lbl_language");
        Transform sp = gfg.GetChild("OptionBOX/Frame");
        _checkBoxSp = gfg.GetChild("OptionBOX/Tick");
        UIEventListener.Get(sp.transform).onClick = CheckBoxFunc;

        Transform bg = gfg.GetChild("info_bg");
        UIEventListener.Get(bg).onClick = CheckBoxFunc;
    }

    public int LagId { get; private set; }

    /// <summary>
    /// Both click targets share this handler, so the listener receives the same row whichever part
    /// was clicked.
    /// </summary>
    private void CheckBoxFunc()
    {
        if (OnClicked != null)
        {
            OnClicked(this);
        }
        else
        {
            Log.ETag("alliance", "please set OnClicked");
        }
    }

    public void Init(KeyValuePair<string, Dictionary<string, string>> info)
    {
        LagId = int.Parse(info.Key);
        _flag.spriteName = info.Value["icon"];
        _laName.text = I18N.T(info.Value["key_name"]);
        _checkBoxSp.gameObject.SetActive(false);
    }

    public void Dispose()
    { }

    public void SetCheck(bool check)
    {
        _checkBoxSp.SetActive(check);
    }
}
