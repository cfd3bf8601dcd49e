/*
 * Lets an alliance member pick a new flag color from a grid of boxes and send it to the game
 * server. fillContent builds up to 20 Colorbox entries from a 4×5 widget layout, numbering them
 * from 1 in layout order, and marks the box matching the league's current color. Clicking a box
 * updates _curId, the "new" preview sprite and the highlight; the change button is enabled only
 * while _curId differs from the stored league color. Confirming sends a set-color request for ids
 * 1 to 6, and a successful reply writes the color back to the league data and the "now" preview.
 */
using proto.new_message;
using UnityEngine;

public class UIAllianceColorSelect : UIBase
{
    private UILabel _goldLabel;
    private UIButton _btnReturn;
    private UIButton _btnChange;

    private UISprite _nowPicColor;
    private UISprite _newPicColor;
    private int _curId;

    /// <summary>
    /// One slot per box in the 4 rows of 5; ColorId is the 1-based order in which boxes were found.
    /// </summary>
    private readonly Colorbox[] _boxes = new Colorbox[20];

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "AllianceColorSelect" });
    }

    /// <summary>
    /// Every change of selection goes through here so the change button's state stays in step with
    /// _curId.
    /// </summary>
    void SetCurId(int colorId)
    {
        _curId = colorId;
        // Unity's object test skips the update when the button was never looked up or has been
        // destroyed, e.g. a server reply arriving after the window closed.
        if (_btnChange)
        {
            //ok button is only enable when color is changed
            _btnChange.isEnabled = (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor != _curId);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void fillContent()
    {
        BtnCharge = getElement<UIButton>("Top/Btn_Charge");
        _goldLabel = getElement<UILabel>(BtnCharge.transform, "Label");
        // The gold label is the "Label" child of the charge button and is refreshed later by
        // UserGameDataChanged.
        ShowGold(DataMgr.Instance.UserData.Gold);
		//multiple language
        getElement<UILabel>("Top/Bg/lbl_Title").SetText(I18N.T("union_162"));
        getElement<UILabel>("Top/IconGroup/Left/Label").SetText(I18N.T("union_163"));
        getElement<UILabel>("Top/IconGroup/Right/Label").SetText(I18N.T("union_164"));
        getElement<UILabel>("Buttom/Title").SetText(I18N.T("union_165"));
        

        _btnReturn = getElement<UIButton>("Top/Btn_Return");
        SetButtonClickEvent(_btnReturn, CloseWindow);

        _btnChange = getElement<UIButton>("ChangeButton");
        SetButtonClickEvent(_btnChange, ChangeButtonFunc);
        getElement<UILabel>(_btnChange.transform, "lbl_Name").SetText(I18N.T("union_166"));


        // A stored color of 0 is written back into the league data as 1, so both the selection and
        // the highlight start on the first box.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor == 0)
        {
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor = 1;
        }
        SetCurId(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor);
        //init colorBox
        int index = 0;
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                string widgetName = string.Format("Buttom/ColorGroup/Line{0}/BoxGroup_{1}", i + 1, j + 1);
                Transform widgetLayout = getChild(widgetName);
                // A missing widget is skipped without advancing index, so the ids stay
                // consecutive, e.g. if Line1/BoxGroup_3 is missing, Line1/BoxGroup_4 gets id 3.
                if (widgetLayout == null)
                {
                    continue;
                }
                _boxes[index] = new Colorbox(widgetLayout, index + 1);
                _boxes[index].OnClickItem = OnClickColorBox;
                _boxes[index].ShowPress(_curId == _boxes[index].ColorId);
                index++;
            }
        }

        _nowPicColor = getElement<UISprite>("Top/IconGroup/Left/Top");
        _newPicColor = getElement<UISprite>("Top/IconGroup/Right/Top");
        // Both previews start with the current color; only the right-hand one follows later
        // clicks.
        SetPicColorRGB(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor, _nowPicColor);
        SetPicColorRGB(DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor, _newPicColor);
    }
    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);
        // Only gold changes matter here, since the gold figure is the only user value this window
        // shows.
        switch (context.Att)
        {
            case UserGameDataAtt.Gold:
                ShowGold(context.UserData.Gold);
                break;
            default:
                break;
        }
    }
    public override void ClickReturnBack()
    {
        EventDelegate.Execute(_btnReturn.onClick);
    }
    void SetPicColorRGB(int colorId, UISprite curPic)
    {
        LogUtil.Debug("ColorID=" + colorId);
        // Ids 0 and 1 both map to red and 2 to 6 each have their own color; any other id leaves
        // the sprite's color as it was, e.g. choosing box 9 keeps the previous preview color.
        switch (colorId)
        {
            case 0:
                curPic.color = new Color(1f, 0f, 0f);//红
                break;
            case 1:
                curPic.color = new Color(1f, 0f, 0f);//红
                break;
            case 2:
                curPic.color = new Color(6f / 255, 99f / 255, 147f / 255);//蓝
                break;
            case 3:
                curPic.color = new Color(0f, 195f / 255, 190 / 255f);//青
                break;
            case 4:
                curPic.color = new Color(169f / 255, 119f / 255, 5f / 255);//黄
                break;
            case 5:
                curPic.color = new Color(164f / 255, 164f / 255, 164f / 255);//灰
                break;
            case 6:
                curPic.color = new Color(6f / 255, 105f / 255, 0f);//绿
                break;

        }
    }
    private void OnClickColorBox(Colorbox mCurOnpress)
    {
        SetCurId(mCurOnpress.ColorId);
        SetPicColorRGB(_curId, _newPicColor);
        // Rewrites the pressed state of every box so only the box whose id matches the new
        // selection stays highlighted.
        for (int i = 0; i < _boxes.Length; i++)
        {
            _boxes[i].ShowPress(_boxes[i].ColorId == _curId);
        }
    }

    /// <summary>
    /// 改变盟旗颜色按钮点击
    /// </summary>
    private void ChangeButtonFunc()
    {
        // Ids above 6 only show a notice and send nothing, e.g. box 8; ids 1 to 6 go to the
        // server, and 0 or less is just logged.
        if (_curId > 0)
        {
            if (_curId > 6)
                UIMgr.Instance.AddMainUINotify(I18N.T("union_202"), false);
            else
                c2s_Set_leagueColor_request(_curId);
        }
        else
        {
            Log.ETag("alliance", "unbelievable ChangeButtonFunc _curId 0");
        }
    }
    private void CloseWindow()
    {
        Close();
    }

    public void c2s_Set_leagueColor_request(int colorId)
    {
        // Role id, league id and color are cast to uint for the request; the reply is handled by
        // s2c_Set_leagueColor_response.
        var req = new c2s_Set_leagueColor_request();
        req.role_id = (uint)DataMgr.Instance.UserData.UserId;
        req.league_id = (uint)DataMgr.Instance.LeagueData.SelfLeagueID;
        req.color_id = (uint)colorId;
        var data = Serialize.GetProtocolBuffer<c2s_Set_leagueColor_request>(req);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Set_leagueColor_Request, data, s2c_Set_leagueColor_response);
    }

    public void s2c_Set_leagueColor_response(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_Set_leagueColor_response>(msg);
        // error_code 0 means success; any other code is shown through the server error dialog and
        // changes nothing locally.
        if (resp.error_code == 0)
        {
            var _colorId = (int)resp.color_id;
            // Writing the new color into the league data before SetCurId makes the change button
            // disable itself, since the selection now equals the stored color.
            DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueColor = _colorId;
            SetCurId(_colorId);
            SetPicColorRGB((int)resp.color_id, _nowPicColor);
            
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_40"), false);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }

    }

    void ShowGold(long gold)
    {
        // Gold is shown with group separators, e.g. 1234567 shows as "1,234,567".
        _goldLabel.SetText(string.Format("{0:N0}", gold));
    }
}
