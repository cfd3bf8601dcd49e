/*
 * Lets the player choose how many of the item selected in ItemMgr to use, then sends the use
 * request. The chosen quantity lives in ItemMgr.Instance.CurrentItemCount, which the plus, minus,
 * slider and input handlers all read and write, kept between 1 and MaxCount. The popup closes when
 * the item-update event fires after a use, or through the background click or the back action.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using proto;
using proto.new_message;

public class UIUseItemPop : UIBase
{
	private UnityEngine.Transform ClosePart;						//退出按钮
	private UILabel InfoShow;										//说明
	private UISlider m_Slider;									    //进度条
	private UIInput m_Input;										//数量输入框
	private UILabel CourentHaveCountShow;							//目前拥有的该物品数量
	private UnityEngine.Transform UseButton;						//使用按钮
	/// <summary>
	/// The largest usable quantity, set in OnInit from the count ItemMgr held when the popup opened
	/// and from the item's use_limit.
	/// </summary>
	private int MaxCount;											//最大可使用的该物品数量
    private UnityEngine.Transform AddButotn;
    private UnityEngine.Transform SubtractButton;
    private UILabel butotnLable;
    private readonly string UIAssetName = "Pop_props";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);

    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }
    protected override void addEventListener()
    {

        EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
    }
    protected override void fillContent()
    {
        OnInit();
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
    }


    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }


	private void OnInit()
	{
		ClosePart = getElement<Transform>("BG");
		InfoShow = getElement<UILabel>("pop/Item_Info");
		m_Slider = getElement<UISlider>("pop/SliderGroup/SliderPart/Slider");
		m_Input = getElement<UIInput>("pop/SliderGroup/InputPart/Input");
		CourentHaveCountShow = getElement<UILabel>("pop/SliderGroup/InputPart/Label");
		UseButton = getElement<Transform>("pop/Button");
        AddButotn = getElement<Transform>("pop/SliderGroup/SliderPart/add_sp_b");
        SubtractButton = getElement<Transform>("pop/SliderGroup/SliderPart/add_sp_a");
        butotnLable = getElement<UILabel>("pop/Button/Label");

        UIEventListener.Get (AddButotn).onClick = AddButotnFunc;
        UIEventListener.Get(SubtractButton).onClick = SubtractButtonFunc;
		UIEventListener.Get (UseButton).onClick = UseButtonFunc;
        UIEventListener.Get (ClosePart).onClick = ClosePartFunc;

        EventDelegate eventDelegate = new EventDelegate(OnSliderChange);
        m_Slider.onChange.Add(eventDelegate);
        eventDelegate = new EventDelegate(OnInputChange);
        m_Input.onChange.Add(eventDelegate);

        butotnLable.text = I18N.T("item_info_8");

        string useLimitMaxStr = ConfigMgr.Instance.getValue(ItemMgr.Instance.CurrentUesItemID, "use_limit", "item_bag");
        // An empty use_limit means no cap; for example, 12 held with a use_limit of 5 gives a
        // MaxCount of 5.
        int useLimitMax = !string.IsNullOrEmpty(useLimitMaxStr) ? int.Parse(useLimitMaxStr) : int.MaxValue;

        MaxCount = Mathf.Min (ItemMgr.Instance.CurrentItemCount, useLimitMax);
        // The popup starts at the maximum: the shared count is overwritten with MaxCount and shown
        // in the input, next to a total label such as "/5".
        ItemMgr.Instance.CurrentItemCount = MaxCount;
        m_Input.value = ItemMgr.Instance.CurrentItemCount.ToString ();
        string CourentHaveCount = string.Format ("{0}{1}","/",MaxCount);
        CourentHaveCountShow.text = CourentHaveCount;
        string InfoShowString = I18N.T("item_use");
        
        // The item_bag row's key_name is translated and inserted into the item_use text.
        string itemName = ConfigMgr.Instance.getTable("item_bag") [ItemMgr.Instance.CurrentUesItemID.ToString ()] ["key_name"];
        itemName = I18N.T(itemName);
        string InfoSstring = string.Format (InfoShowString,itemName);
        InfoShow.text = InfoSstring;
    }


    public override void ClickReturnBack()
    {
        ClosePartFunc();
    }

    void AddButotnFunc()
    {
        // Plus and minus keep the shared count within 1..MaxCount and update only the input text.
        if (ItemMgr.Instance.CurrentItemCount < MaxCount)
        {

            ItemMgr.Instance.CurrentItemCount++;
            m_Input.value = ItemMgr.Instance.CurrentItemCount.ToString();
        }
    }

    void SubtractButtonFunc()
    {
        if (ItemMgr.Instance.CurrentItemCount > 1)
        {
            ItemMgr.Instance.CurrentItemCount--;
            m_Input.value = ItemMgr.Instance.CurrentItemCount.ToString();
        }
    }

	public void OnDestroy()
	{
		
		// Also unsubscribes when the object is destroyed. Removing a handler that is not
		// subscribed has no effect in C#, so running both removals causes no problem.
		EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
	}

	private void NotifyItemUpdataFunc(int itemId, int addCount )
	{
		
		// Any item-update notification closes the popup, whichever item it reports.
		Close();
	}

    void OnSliderChange()
    {
        UISlider tempSlider = m_Slider;
        UIInput tempInput = m_Input;
        // The slider fraction is scaled to a count with UIUsefulTool.ConvertFloatToInt.
        ItemMgr.Instance.CurrentItemCount = UIUsefulTool.ConvertFloatToInt(tempSlider.value * MaxCount);
        // The input text is rewritten unless the field is empty while selected, so a field the
        // player has just cleared is not refilled while they type. A count of 0 is shown as 1.
        if (tempInput.value != string.Empty || (!tempInput.isSelected && tempInput.value == string.Empty))
        {
            if (ItemMgr.Instance.CurrentItemCount == 0)
            {
                ItemMgr.Instance.CurrentItemCount = 1;
            }
            tempInput.value = ItemMgr.Instance.CurrentItemCount.ToString ();
        }
    }

    void OnInputChange()
    {
        UISlider tempSlider = m_Slider;
        UIInput tempInput = m_Input;
        if (tempInput.value != string.Empty)
        {
            // Typed values are clamped into 1..MaxCount and written back; with a MaxCount of 5,
            // typing 9 gives 5 and moves the slider to 1.0.
            ItemMgr.Instance.CurrentItemCount = int.Parse(tempInput.value);

            if (ItemMgr.Instance.CurrentItemCount == 0)
            {
                ItemMgr.Instance.CurrentItemCount = 1;
            }
            if (ItemMgr.Instance.CurrentItemCount >= MaxCount)
            {
                ItemMgr.Instance.CurrentItemCount = MaxCount;
            }

            m_Input.value = ItemMgr.Instance.CurrentItemCount.ToString();
            tempSlider.value = (float)ItemMgr.Instance.CurrentItemCount / (float)MaxCount;
        }
    }

    void UseButtonFunc()
    {
        // The request goes out only when AttainItemLv passes for the item; otherwise a dialog is
        // shown and nothing is sent.
        if (ItemMgr.Instance.AttainItemLv(ItemMgr.Instance.CurrentUesItemID))
        {
            Log.D("使用数量:{0}", ItemMgr.Instance.CurrentItemCount);
            //发送使用物品请求
            ItemMgr.Instance.UseItem_Request(ItemMgr.Instance.CurrentUesItemID
                                         , ItemMgr.Instance.CurrentItemCount, "{}");
            //使用结束后，按钮不在响应高光，防止多次发包
            ((UseButton).transform).GetComponent<Collider>().enabled = false;
        }else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }


    void ClosePartFunc()
	{
        Close();
	}
}
