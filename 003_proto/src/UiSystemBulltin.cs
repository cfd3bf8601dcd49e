/*
 * Shows a system bulletin popup whose content depends on the type in the SystemBulltinData
 * argument. Type 1 joins the text lines and shows the result after passing it through the
 * translation call, type 2 decodes image bytes into a texture, and type 3 only activates the
 * picture-and-text panel. All panels are hidden first, and the window closes when the data is
 * missing or its type is zero or less.
 */
using System.Text;
using UnityEngine;

public class UiSystemBulltin : UIBase
{
    private Transform _panelPic;
    private Transform _panelPicTxt;
    private Transform _panelTxt;
    private UITexture _tex;
    private UILabel _info;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "System_BulletinPOP");
    }

    protected override void fillContent()
    {
        // The close button is the child named "Btn"; if it is missing, the window closes at once.
        Transform mask = getChild("Btn");
        if(mask == null)
        {
            Log.ETag("systembulltin", "mask is null");
            Close();
            return;
        }
        UIEventListener.Get(mask).onClick = CloseWindow;

        UILabel lbl_title = getElement<UILabel>("Bg/Lbl_title");
        if (lbl_title != null)
        {
            lbl_title.text = I18N.T("system_notice_01");
        }

        _panelPic = getChild("pic");
        _panelPicTxt = getChild("picTxt");
        _panelTxt = getChild("txt");

        _tex = getElement<UITexture>(_panelPic, "Pic");
        _info = getElement<UILabel>(_panelTxt, "view/panel/table/Lbl_info");
            
        UpdatePanel();
    }

    private void HidePanel()
    {

        if (_panelPic != null && _panelPic.gameObject.activeSelf)
        {
            _panelPic.gameObject.SetActive(false);
        }
        if (_panelPicTxt != null && _panelPicTxt.gameObject.activeSelf)
        {
            _panelPicTxt.gameObject.SetActive(false);
        }
        if (_panelTxt != null && _panelTxt.gameObject.activeSelf)
        {
            _panelTxt.gameObject.SetActive(false);
        }
    }
    private void UpdatePanel()
    {
        HidePanel();
        DataMgr.SystemBulltinData data = this.GetArgData<DataMgr.SystemBulltinData>();
        if (data == null)
        {

            CloseWindow();
            return;

        }
        
        // Types above 3 match no case, so the window stays open with every panel hidden.
        if (data.Type > 0)
        {
            switch (data.Type)
            {
                case 1:
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0, imax = data.Lines.Count; i < imax; i++)
                    {  
                        // AppendLine puts a line break after each line, the last one included.
                        sb.AppendLine(data.Lines[i]);
                    }

                    _info.color = Color.white;
                    // The label is filled only when the translation callback DisposeTranslate
                    // runs.
                    TranslationApi.Translation(sb.ToString(), DisposeTranslate);
                    if (!_panelTxt.gameObject.activeSelf)
                    {
                        _panelTxt.gameObject.SetActive(true);
                    }
                    break;
                case 2:
                    // HidePanel has just deactivated this panel, so the image is decoded on every
                    // UpdatePanel call. LoadImage resizes the texture to the image's own size, so
                    // the widget size only sets the texture's initial size.
                    if (!_panelPic.gameObject.activeSelf)
                    {
                        _panelPic.gameObject.SetActive(true);
                        Texture2D tex2d = new Texture2D(_tex.width, _tex.height);
                        tex2d.LoadImage(data.Pic);
                        _tex.mainTexture = tex2d;
                    }
                    break;
                case 3:
                    if (!_panelPicTxt.gameObject.activeSelf)
                    {
                        _panelPicTxt.gameObject.SetActive(true);
                    }
                    break;
            }
        }
        else
        {
            Close();
        }
        
    }

    private void DisposeTranslate(string s, string language)
    {
        _info.text = s;
    }
    private void CloseWindow()
    {
        Close();
    }
}
