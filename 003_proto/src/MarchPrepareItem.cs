/*
 * Binds one troop row of a march-preparation list (head icon, rank, name, and a slider paired with
 * a number box) to a SliderInput, and forwards its changes to owner callbacks. The constructor
 * only finds the widgets. Init must run before use: it sets the slider maximum to the troop count,
 * fills the labels from a config row, and then hooks the slider events. The callbacks trade a
 * remembered count, _before. Each input or submit callback returns a new value for it, and that
 * value is passed back on the next call.
 */
using DG.Tweening;
using System;
using System.Globalization;
using UnityEngine;
using System.Collections.Generic;
public class MarchPrepareItem
{
    public MarchPrepareItem(int id, int total, Transform trans)
    {
        Id = id;
        Total = total;
        _trans = trans;
        _finder = new GameObjectFinder(trans);

        m_Item_Rank = _finder.GetElement<UISprite>("HeadPic/Rank/grade");
        TItem_Pic = _finder.GetElement<UISprite>("HeadPic");//士兵Icon
        TItem_Name = _finder.GetElement<UILabel>("lbl_Name"); //士兵名
        TItem_SelNum = _finder.GetElement<UIInput>("NumSlider/spr_Input");//输入数字

        var slider = _finder.GetElement<UISlider>("NumSlider");
        var input = _finder.GetElement<UIInput>("NumSlider/spr_Input");
        // The maximum starts at 0, so until Init sets it, SetSliderInt logs an error and leaves
        // the slider untouched.
        SliderInput = new SliderInput(slider,input,0);
        SliderInput.Tag = string.Format("MarchPrepareItem_{0}", id);
        SliderInput.InputFormat = OnInputFormat;
        SliderInput.InputDeseriale = OnInputDeseriale;
        HeadPic = _finder.GetChild("HeadPic").gameObject;
        _btnInput = input.transform.GetComponent<UIButton>();
    }


    public int Id { get; private set; }

    public int Total { get; private set; }

    readonly GameObjectEvent _event = new GameObjectEvent();
    private int _curCount;

    #region Widget

    private readonly UISprite TItem_Pic;//图片
    private readonly UISprite m_Item_Rank;
    private readonly UILabel TItem_Name;
    private readonly UIInput TItem_SelNum;
    /// <summary>
    /// Count last returned by OnInputChange or OnSubmit; it goes back into those callbacks and into
    /// OnSliderChange as the previous value.
    /// </summary>
    int _before;



    private readonly SliderInput SliderInput;
    private readonly GameObject HeadPic;
    #endregion

    readonly UIButton _btnInput;
    private readonly GameObjectFinder _finder;
    private readonly Transform _trans;
    public Action<SliderInput,int, int> OnSliderChange;

    /// <summary>
    /// The argument order differs between callbacks: OnSliderChange gets the troop maximum before
    /// the previous count, while OnInputChange gets the previous count first and also the row Id.
    /// </summary>
    public Func<SliderInput, int,int,int, int> OnInputChange;

    public Func<SliderInput, int, int, int> OnSubmit;



    public void SetIndex(int index)
    {
        if (_trans)
        {
            _trans.SetSiblingIndex(index);
        }
    }

    private  int OnInputDeseriale(string str)
    {
        int count = 0;
        if (string.IsNullOrEmpty(str))
        {
        }
        else
        {
            // Accepts group separators in the invariant culture, so "1,200" reads as 1200; empty
            // text counts as 0, and other non-numeric text throws.
            count = int.Parse(str, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
        }
        return count;
    }

    private  string OnInputFormat(string str)
    {
        return StringExtend.ToPermil(str);
    }

    public int CurCount
    {
        get
        {
            var count = 0;
            if (SliderInput == null)
                return count;
            var tmpStr = SliderInput.InputValue;
            if (string.IsNullOrEmpty(tmpStr)) return count;
            // InputValue has already gone through OnInputDeseriale, so separators are gone here;
            // box text "1,200" arrives as "1200".
            count = int.Parse(tmpStr);
            return count;
        }
        private set
        {
            // The guard compares against the live count read from the input, so setting the
            // number the box already shows does nothing.
            if (CurCount != value)
            {
                SliderInput.SetInput(value.ToString());
                SliderInput.SetSliderInt(value);
                _curCount = value;
            }


        }
    }

    public void AddCount(int add)
    {
        // Adds to the count read from the box rather than a stored field, so a number the player
        // typed is included.
        SetCurCount(CurCount + add);
    }

    public void RemoveCount(int remove)
    {
        SetCurCount(CurCount - remove);
    }

    public void SetCurCount(int count)
    {
        CurCount = count;
    }

    void OnInputChanged(SliderInput sliderInput)
    {
        if (OnInputChange != null)
        {
            _before = OnInputChange(sliderInput, _before,_troopNormalNum, Id);
        }
    }

    void OnSliderChanged(SliderInput sliderInput)
    {
        if (OnSliderChange != null)
        {
            OnSliderChange(sliderInput,_troopNormalNum, _before);
        }
    }

    void NullValueValidate(SliderInput sliderInput)
    {
        if (OnSubmit != null)
        {
            _before = OnSubmit(sliderInput, _before , Id);
        }
    }
    private   int _troopNormalNum = 0;
    public bool Init(Dictionary<string, string> line, march_pre_info mDataInfo,int troopNormalNum)
    {
        bool isOk = false;
        _troopNormalNum = troopNormalNum;
        // The maximum is set and both widgets are reset before the null check, so a missing config
        // row still leaves the row at 0, with Init returning false.
        this.SliderInput.SetMaxValue(troopNormalNum);
        this.SliderInput.Reset();
        if (line == null)
            return isOk;
        TItem_Pic.spriteName = line["icon"];
        m_Item_Rank.spriteName = string.Format("Spr_LianMeng_{0}", line["lv"]);
        TItem_Name.text = I18N.T(line["key_name"]);
        TItem_SelNum.value = "0";
      
        _event.SetButtonPressEvent(HeadPic, PressHeadPic);
        _event.SetButtonClickEvent(_btnInput, clear_Input_Lable);
        // These are plain assignments, so calling Init again replaces the handlers instead of
        // stacking them. They are set before the slider moves below, so those moves reach
        // OnSliderChange.
        this.SliderInput.OnSliderChanged = OnSliderChanged;
        this.SliderInput.OnInputChanged = OnInputChanged;
        this.SliderInput.OnInputSubmit = NullValueValidate;
        // Except for resource_go marches, the slider goes to 0.9 now and to 1, the end of its
        // range, by a timer 0.01 seconds later; resource_go marches keep the reset value of 0.
        if(mDataInfo==null||mDataInfo.m_type!=march_Type.resource_go)
        {
              this.SliderInput.SetSlider(0.9f);
            TimerMgr.Instance.AddTimer(() =>
            {
                if(this.SliderInput!=null)
                {
                    this.SliderInput.SetSlider(1f);
                }
                return false;
            }, 0.01f, 0.0f, 0);

        }
        isOk = true;
        return isOk;
    }

    #region Button Events
    void PressHeadPic(GameObject go, bool pressed)
    {
        // Reads the fight_arms row keyed by the name of HeadPic's parent object, so that name must
        // be a key in the table; the pressed flag is passed straight to ExplainTips.
        string tips = ConfigMgr.Instance.getTable("fight_arms")[go.transform.parent.name]["description_key"];
        UIMgr.Instance.ExplainTips(I18N.T(tips), pressed, go.transform.position, TipDirection.Lb2Rt, false, new Vector2(50, 50));
    }

    void clear_Input_Lable()
    {
        if (this.SliderInput != null)
        {
            // Tapping the number box sets both widgets back to 0 before typing.
            this.SliderInput.Reset();
        }
    }
    #endregion

    /// <summary>
    /// 设置 slider的值
    /// </summary>
    /// <param name="value"></param>
    public void SetSlider(float value)
    {
        if (this.SliderInput != null)
        {
            this.SliderInput.SetSlider(value);
        }
    }


}
