/*
 * Keeps a UISlider and a UIInput in step for an integer value between 0 and a maximum. A slider
 * move writes the rounded count into the box, and a typed value moves the slider to count divided
 * by maximum. Each of the three widget events goes to its public handler if one is set, and the
 * built-in syncing is then skipped. InputFormat and InputDeseriale convert between the displayed
 * text and the number.
 */
using System;
using UnityEngine;

public class SliderInput
{
    public Action<SliderInput> OnSliderChanged;
    public Action<SliderInput> OnInputChanged;
    public Action<SliderInput> OnInputSubmit;
    public Func<string, string> InputFormat;
    public Func<string, int> InputDeseriale;

    private readonly UISlider _slider;
    private readonly UIInput _input;
    private int _maxValue;
    public string Tag = string.Empty;
    public SliderInput(UISlider slider, UIInput input,int maxValue)
    {
        _slider = slider;
        _input = input;
        _maxValue = maxValue;

        _slider.onChange.Add(new EventDelegate(SliderChanged));
        _input.onChange.Add(new EventDelegate(InputChanged));
        _input.onSubmit.Add(new EventDelegate(InputSubmit));
    }

    public float SliderValue
    {
        get
        {
            var val = 0.0f;
            if (_slider == null)
            {
                Log.ETag("sliderInput", "slider is null");
                return val;
            }
            val = _slider.value;
            return val;
        }
    }

    public string InputValue
    {
        get
        {
            var val = "0";
            if (_input == null)
            {
                Log.ETag("sliderInput", "_input is null");
                return val;
            }
            val = _input.value;
       
            if (InputDeseriale != null)
            {
                // With InputDeseriale set, the text is re-rendered as a plain integer, so a
                // deserializer that reads "1,200" as 1200 yields "1200".
                val  = InputDeseriale(val).ToString();
            }
         
            return val;
        }
    }

    /// <summary>
    /// 设置最大的输入值
    /// </summary>
    /// <param name="maxValue"></param>
    public void SetMaxValue(int maxValue)
    {
        _maxValue = maxValue;
    }

    public void SetSlider(float val)
    {
        if(_slider)
        {
            LogUtil.Debug("{1} SetSlider val {0}", val, Tag);
            _slider.value = val;
        }

      
    }

    /// <summary>
    /// 输入值只能是整数
    /// </summary>
    /// <param name="num"></param>
    public void SetSliderInt(int num)
    {
        if (0 < _maxValue )
        {
            // Float division maps the count onto the slider's 0 to 1 range; for example, 250 of
            // 500 gives 0.5.
            var t = (num) * 1.0f / _maxValue;
            SetSlider(t);

        }
        else
        {
            Log.ETag("_sliderInput", "_maxvalue is 0");
        }

    }

    public void SetInput(string txt)
    {
        if(_input)
        {
            if (InputFormat != null)
            {
                txt = InputFormat(txt);
            }
            // Writes only when the formatted text differs, so repeating the same value leaves the
            // box alone.
            if (_input.value != txt)
            {

                LogUtil.Debug("{1} SetInput txt {0}", txt, Tag);
                _input.value = txt;

            }

        }


    }

    public void Reset()
    {
        SetSlider(0);
        SetInput("0");
    }

    public void Dispose()
    {

    }

    void UpdateInput()
    {
        if (_slider == null)
        {
            Log.ETag("sliderInput", "UpdateInput slider is null");
            return;
        }
        if (_input == null)
        {
            Log.ETag("sliderInput", "UpdateInput input is null");
            return;
        }

        // Rounds to the nearest whole count; for example, slider 0.333 with maximum 300 gives
        // 99.9, shown as 100.
        var val = Mathf.RoundToInt(_slider.value * _maxValue).ToString();

        SetInput(val);
    }

    void UpdateSlider()
    {
        if (_slider == null)
        {
            Log.ETag("sliderInput", "UpdateInput slider is null");
            return;
        }
        if (_input == null)
        {
            Log.ETag("sliderInput", "UpdateInput input is null");
            return;
        }

        var val = 0;
        if (InputDeseriale != null)
        {
            // When set, InputDeseriale is used instead of TryParse; without it, unparseable text
            // logs an error and leaves the slider unchanged.
            val = InputDeseriale(_input.value);
        }
        else if (!int.TryParse(_input.value, out val))
        {
            Log.ETag("sliderInput", "input parse fail");
            return;
        }

        SetSlider(val * 1.0f / _maxValue);

    }

    void SliderChanged()
    {
        // An assigned handler replaces UpdateInput entirely, so keeping the box in step becomes
        // the handler's job.
        if (OnSliderChanged != null)
        {
            OnSliderChanged(this);
        }
        else
        {
            UpdateInput();
        }


    }

    void InputChanged()
    {
        if (OnInputChanged != null)
        {
            OnInputChanged(this);
        }
        else
        {
            UpdateSlider();
        }

        //刷新协助集结界面
        EventMgr.Instance.DispatchEvent(new CoreEvent<Boolean>((int)MarchMassEvent.REFRESH_HELP_MARCH_MASS, true));

    }

    void InputSubmit()
    {
        // Submit has no built-in fallback; without a handler it does nothing.
        if (OnInputSubmit != null)
        {
            OnInputSubmit(this);
        }
    }
}
