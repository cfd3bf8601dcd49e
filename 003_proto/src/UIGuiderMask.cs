/*
 * Shows the guide mask page. Open loads the GuideMask asset. fillContent places an optional tip
 * label from the current guide's tips config and sizes the center sprite from the path argument. A
 * click on any child of center's parent is passed on to the named target under GuideMgr's root.
 * ClickReturnBack is empty, so back does nothing here.
 */
using System;
using UnityEngine;

public class UIGuiderMask : UIBase
{
    private string _path;
    private string _col;
    private UISprite _center;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { "GuideMask" });
    }

    public override void ClickReturnBack()
    { }

    protected override void fillContent()
    {
        base.fillContent();
        _path = GetArgData<string>();

        var text = ConfigMgr.Instance.getValue(GuideMgr.Instance.CurrentGuideID, "tips", "player_guide");
        if (!string.IsNullOrEmpty(text))
        {
            string data = string.Empty;
            // The tips text is split on both ':' and '|'. For example, "2:tip_key:10:-40" places
            // the bottomRight label, showing I18N text for tip_key, at (10, -40). A position value
            // outside 1 to 6 leaves the name empty and the lookup fails with a log.
            var sps = text.Split(':', '|');
            var pos = int.Parse(sps[0]);
            switch (pos)
            {
                case 1:
                    data = "topRight";
                    break;
                case 2:
                    data = "bottomRight";
                    break;
                case 3:
                    data = "topLeft";
                    break;
                case 4:
                    data = "bottomLeft";
                    break;
                case 5:
                    data = "bottom2";
                    break;
                case 6:
                    data = "top2";
                    break;
            }

            var lbl = getElement<UILabel>(data);
            if (lbl)
            {
                lbl.text = I18N.T(sps[1]);
                lbl.transform.localPosition = new Vector3(int.Parse(sps[2]), int.Parse(sps[3]));
                if (!lbl.gameObject.activeSelf)
                {
                    lbl.gameObject.SetActive(true);
                }
            }
            else
            {
                Log.ETag("guide", "can not found {0}", data);
            }
        }
       

        _center = getElement<UISprite>("center");
        if (!string.IsNullOrEmpty(_path))
        {
            // The path format is target^x^y^width^height. For example, "Btn^0^-200^120^80" makes
            // center 120 by 80 at (0, -200) and forwards clicks to the child Btn. A zero width or
            // height becomes the full screen size.
            var sp = _path.Split('^');
            _col = sp[0];
            var posx = int.Parse(sp[1]);
            var posy = int.Parse(sp[2]);
            var width = int.Parse(sp[3]);
            var height = int.Parse(sp[4]);

            var p = _center.transform.parent;
            // 如果两个值为0，则为全屏
            if (width == 0)
            {
                width = Mathf.RoundToInt(Constants.Screen_Weight);
            }
            if (height == 0)
            {
                height = Mathf.RoundToInt(Constants.Screen_Height);
            }

            _center.width = width;
            _center.height = height;
            _center.transform.localPosition = new Vector3(posx, posy, 0);

            foreach (Transform t in p)
            {
                UIEventListener.Get(t).onClick = ClickCenter;
            }
        }
        else
        {
            // With no path, center covers the full screen and no click handlers are attached here.
            _center.width = Mathf.RoundToInt(Constants.Screen_Weight);
            _center.height = Mathf.RoundToInt(Constants.Screen_Height);
        }

    }

    /// <summary>
    /// Closes the mask first, then fires the target's UIEventListener onClick. It then runs the
    /// target's UIButton onClick delegates in order, stopping at the first whose Execute returns
    /// false. Exceptions are reported through the SDK.
    /// </summary>
    private void ClickCenter()
    {
        Close();
        var t = getChild(GuideMgr.Instance.Root, _col);
        try
        {
            if (t)
            {
                var temp = UIEventListener.Get(t);
                if (temp && temp.onClick != null)
                {
                    temp.onClick();
                }

                var temp2 = t.GetComponent<UIButton>();
                if (temp2 && temp2.onClick != null)
                {
                    for (int i = 0, len = temp2.onClick.Count; i < len; i++)
                    {
                        if (!temp2.onClick[i].Execute())
                            break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            GalveniaSDK.ReportException(ex, "ClickCenter " + ex.Message);
        }
        finally
        {
            // Runs in finally, so the Resp completion with value 3 is raised even when the target
            // is missing or a handler throws.
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, 3);
        }
    }
}
