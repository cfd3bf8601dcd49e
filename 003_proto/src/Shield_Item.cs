/*
 * Shows one row of a block list and drives its block button. Callers set the public fields, then
 * call setShow for the text and one of SetSelf, SetShielEvent or SetCancelShielEvent for the
 * button. Both click handlers send the block request built from optType, blockType and _id.
 */
using UnityEngine;

public class Shield_Item : MonoBehaviour
{
    public GameObject Icon = null;
    public UILabel IDLable = null;
    public UILabel Info = null;
    public GameObject ShieldButton = null;
	// 操作类型
	public int optType = 0;
	//屏蔽的对象（1联盟用户、2同盟）
	public int blockType = 0;
    // 屏蔽的对象的服务器id
	public int _id = 0;
    //是否屏蔽过，根据状态更新按钮
    public bool IsShielState = false;
    //联盟简称
	public string league_tag = string.Empty;
    //名称
	public string m_name = string.Empty;

    public void SetSelf()
    { 
       // Disabling the button and switching off its collider means it no longer receives clicks.
       ShieldButton.GetComponent<UIButton>().isEnabled = false;
       ShieldButton.transform.collider.enabled = false;
       UILabel lbl = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
       lbl.text = I18N.T("union_133");
    }

    public void SetShielEvent()
    {
        // An already blocked target gets a disabled button labelled union_134; otherwise the
        // button is enabled, labelled union_133 and wired to ShieldButtonFunc.
        if (IsShielState) 
        { 
            ShieldButton.GetComponent<UIButton>().isEnabled = false;
            ShieldButton.transform.collider.enabled = false;
            UILabel lbl = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
            lbl.text = I18N.T("union_134");
        }
        else 
        {
            ShieldButton.GetComponent<UIButton>().isEnabled = true;
            ShieldButton.transform.collider.enabled = true;
            UILabel lbl = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
            lbl.text = I18N.T("union_133");
            UIEventListener.Get(ShieldButton.transform).onClick = ShieldButtonFunc;
        }
    }

    public void SetCancelShielEvent() 
    {
        ShieldButton.GetComponent<UISprite>().spriteName = "Btn_Green_1";
        UILabel lbl = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
        lbl.text = I18N.T("union_138");
        // Sends the same request as blocking, using the current field values, and leaves the
        // button enabled.
        UIEventListener.Get(ShieldButton.transform).onClick = CancelShieldButtonFunc;
    }

    private void CancelShieldButtonFunc()
    {
        NetMgr.Instance.UINetAlliaceMsg.c2s_block_player_or_league_request(optType, blockType, _id);
    }

    private void ShieldButtonFunc()
    {
        // The button is disabled before sending, so a second click cannot send the request again.
        ShieldButton.GetComponent<UIButton>().isEnabled = false;
        ShieldButton.transform.collider.enabled = false;
        UILabel lbl = ShieldButton.transform.Find("Lbl-shield").GetComponent<UILabel>();
        lbl.text = I18N.T("union_134");
        NetMgr.Instance.UINetAlliaceMsg.c2s_block_player_or_league_request(optType, blockType, _id);
    }

    public void setShow(string m_Info)
    {
        string mmm_Info = string.Empty;
        // blockType 1 shows the plain name, and 2 shows the tag in brackets before the name, e.g.
        // tag ABC and name Foo give [ABC]Foo. Any other value leaves IDLable unchanged and clears
        // Info.
        if (blockType == 1) 
        {
            IDLable.text = m_name.ToString();        
            mmm_Info = string.Format(I18N.T("player_info_2"),m_Info);
        }
        if (blockType == 2) 
        {
            string se = string.Format("{0}{1}{2}{3}", "[", league_tag, "]", m_name);
            IDLable.text = se.ToString();
            mmm_Info = string.Format(I18N.T("alliance_11"), m_Info);
        }
        Info.text = mmm_Info;
    }
}
