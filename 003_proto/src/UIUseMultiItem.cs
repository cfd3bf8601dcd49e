/*
 * Drives a quantity picker for using several of the current item. InstDate reads the owned count
 * from ItemMgr as the upper limit and fills the count label and the localized prompt. The plus and
 * minus buttons, the slider and the text input then keep CurSelectCount in step with each other.
 * The use button sends a use request for that count, and any item update while the panel is shown
 * hides it again.
 */
using UnityEngine;

public class UIUseMultiItem : MonoBehaviour {

    public GameObject ClosePart;//消失的按钮
    public UILabel InfoShow;
    public UISlider m_Slider;
    public UIInput m_Input;
    public UILabel CourentHaveCountShow;
    private UIUseMultiItem m_UIUseMultiItem;
    /// <summary>
    /// The selected quantity; the buttons keep it between 1 and MaxCount, and both the slider and
    /// the input raise 0 to 1.
    /// </summary>
    private int CurSelectCount=0;

    public GameObject UseButton;

    private int MaxCount=0;

    public GameObject AddButotn;
    public GameObject SubtractButton;
    public UILabel butotnLable;
    int Temp_maxValue = 0;

    void ClosePartFunc()
    {
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Every time the panel is shown, the use button starts out clickable.
        this.UseButton.transform.collider.enabled = true;
    }

    public void InstDate()
    {
        MaxCount = ItemMgr.Instance.CurrentItemCount;
        m_Input.value = MaxCount.ToString();
        // Builds the count label text, for example /12 when 12 are owned.
        string tempStr = string.Format("{0}{1}", "/", MaxCount);
        CourentHaveCountShow.text = tempStr;
        string temp = I18N.T("item_use");
        // The item's localized name key comes from the item_bag row for CurrentUesItemID and is
        // inserted into the item_use format string.
        string KeyName = ConfigMgr.Instance.getTable("item_bag")[ItemMgr.Instance.CurrentUesItemID.ToString()]["key_name"];
        KeyName = I18N.T(KeyName);
        string showStr = string.Format(temp, KeyName);
        InfoShow.text = showStr;
    }

    void Awake()
    {
        UIEventListener.Get(AddButotn.transform).onClick = AddButotnFunc;
        UIEventListener.Get(SubtractButton.transform).onClick = SubtractButtonFunc;
        EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
        UIEventListener.Get(UseButton.transform).onClick = UseButtonFunc;
        UIEventListener.Get(ClosePart.transform).onClick = ClosePartFunc;
        EventDelegate tempDe = new EventDelegate(OnSliderChange);
        m_Slider.onChange.Add(tempDe);
        tempDe = new EventDelegate(OnInputChange);
        m_Input.onChange.Add(tempDe);
        butotnLable.text = I18N.T("item_info_8");
    }

    void AddButotnFunc()
    {
        // For example, with MaxCount 5 and 5 already selected, pressing plus does nothing.
        if (CurSelectCount < MaxCount)
        {
            CurSelectCount += 1;
            m_Input.value = CurSelectCount.ToString();
        }
    }

    void SubtractButtonFunc()
    {
        if (CurSelectCount > 1)
        {
            CurSelectCount -= 1;
            m_Input.value = CurSelectCount.ToString();
        } 
    }

    public void OnDestroy()
    {
        EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
    }

    private void NotifyItemUpdataFunc(int itemId, int addCount)
    {
        // Reacts to an update for any item id, but only while the panel is active.
        if (this.gameObject.activeSelf)
        {
            this.UseButton.transform.collider.enabled = true;
            this.gameObject.SetActive(false);
        }
    }

    void OnSliderChange()
    {
        UISlider currentSlider = m_Slider;
        UIInput currentInput = m_Input;
        Temp_maxValue = MaxCount;

        // Maps the slider's 0..1 range onto 0..MaxCount and later raises 0 to 1. For example, 0.5
        // with MaxCount 10 gives 5.
        CurSelectCount = UIUsefulTool.ConvertFloatToInt(currentSlider.value * Temp_maxValue);
        // The input is left alone only when it is empty and focused, so a player who clears the
        // field to type is not overwritten by the slider.
        if (currentInput.value != string.Empty || (currentInput.isSelected == false && currentInput.value == string.Empty))
        {
            
            if (CurSelectCount == 0)
            {
                CurSelectCount = 1;
            }
            currentInput.value = CurSelectCount.ToString();
        }
    }
    void OnInputChange()
    {
        UISlider currentSlider = m_Slider;
        UIInput currentInput = m_Input;
        Temp_maxValue = MaxCount;
        if (currentInput.value != string.Empty)
        {
            CurSelectCount = int.Parse(currentInput.value);
            if (CurSelectCount == 0)
            {
                CurSelectCount = 1;
            }
            m_Input.value = CurSelectCount.ToString();
            // Moves the slider to match the typed count; for example, 3 of 12 sets it to 0.25.
            currentSlider.value = ((float)CurSelectCount / (float)Temp_maxValue);
        }
    }

    void UseButtonFunc()//使用按钮
    {
        // AttainItemLv gates the request; when it returns false, a dialog is shown and nothing is
        // sent.
        if (ItemMgr.Instance.AttainItemLv(ItemMgr.Instance.CurrentUesItemID))
        {
          ItemMgr.Instance.UseItem_Request(ItemMgr.Instance.CurrentUesItemID, this.CurSelectCount, "{}");
          // The button stays disabled until NotifyItemUpdataFunc re-enables it or the picker is
          // opened again, which blocks duplicate requests.
          this.UseButton.transform.collider.enabled = false;
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
