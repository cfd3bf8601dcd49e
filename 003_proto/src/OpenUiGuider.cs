/*
 * Singleton guide step that opens the UI page whose EUIPage number is the current guide's
 * click_region config. It hides the extend camera from StartGuide until CompleteGuide clears that
 * flag. An empty config only logs an error, and the flag stays set.
 */
using UnityEngine;

public class OpenUiGuider : BaseGuider
{
    protected OpenUiGuider()
    {
    }

    public static void Dispose()
    {
        _ins = null;
    }

    private static OpenUiGuider _ins;
    public static OpenUiGuider Instance
    {
        get
        {
            if (_ins != null)
            {
                return _ins;
            }

            _ins = new OpenUiGuider();
            return _ins;
        }
    }

    public override void StartGuide()
    {
        ack = GuideMgr.Instance.CurrentGuideID;
        GuideMgr.Instance.HideExtendCamera = true;
        string str = ConfigMgr.Instance.getValue(ack, "click_region", "player_guide");
        if (!string.IsNullOrEmpty(str))
        {
            EUIPage page = (EUIPage) int.Parse(str);

            UIMgr.Instance.Open(page);
        }
        else
        {
            Log.ETag("guide", "the click_region is empty id {0}", ack);
        }
       
    }



    public override void CompleteGuide()
    {
        GuideMgr.Instance.HideExtendCamera = false;
    }
}
