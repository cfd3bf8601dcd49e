/*
 * Drives a collapsible troop-count filter panel: an input box and a slider kept in step and
 * clamped to a maximum, plus eight filter buttons. The owner should call SetFilterMaxArmy before
 * SetFilterTotalArmy or any user edit, because both divide by that maximum. The owner listens to
 * OnTotalArmyChanged for the chosen count and to OnShowed for the open state. Each MarchFilterItem
 * recolors its label against the current target type. On a click, it dispatches
 * EID_MarchFilterItemClicked with its own type number through EventMgr rather than through this
 * class.
 */
using System;
using UnityEngine;

public class MarchFilter : UiComponent
{
	public MarchFilter(Transform trans) : base(trans)
	{
		_widget = trans.GetComponent<UIWidget>();
		_input = this.GetElement<UIInput>("NumSlider/spr_Input");
		_slider = this.GetElement<UISlider>("NumSlider");
		// Buttons are numbered 1 to 8 in grid order; that number is what a click dispatches and
		// what SetColor compares against.
		_armyNearSoldier = new MarchFilterItem(GetChild("Btn_all/Grid/Btn_1"), 1);
		_armyFarBow = new MarchFilterItem(GetChild("Btn_all/Grid/Btn_2"), 2);
		_armyNearKnight = new MarchFilterItem(GetChild("Btn_all/Grid/Btn_3"), 3);
		_armyFarSiege = new MarchFilterItem(GetChild("Btn_all/Grid/Btn_4"), 4);
		_armyResource = new MarchFilterItem(GetChild("Btn_all/Grid/Btn_5"), 5);
		_armyT1 = new MarchFilterItem(GetChild("Btn_all/Grid/Btn_6"), 6);
		_armyT2 = new MarchFilterItem(GetChild("Btn_all/Grid/Btn_7"), 7);
		_armyT3 = new MarchFilterItem(GetChild("Btn_all/Grid/Btn_8"), 8);
		// Clearing first leaves these two handlers as the only onChange listeners on the input and
		// the slider.
		_input.onChange.Clear();
		_slider.onChange.Clear();
		_input.onChange.Add(new EventDelegate(InputChanged));
		_slider.onChange.Add(new EventDelegate(SliderChanged));
		// The panel starts collapsed with zero alpha and height, so the first Show call opens it.
		_widget.alpha = 0;
		_widget.height = 0;
	}

	public event MarchFilterEventHandler OnShowed;

	public event MarchFilterEventHandler OnTotalArmyChanged;

    public void SetTargetArmyType(int aType)
	{
		// The stored type is reused by UpdateBtnStatus to repaint after enable states change.
		_armyType = aType;
		_armyNearSoldier.SetColor(aType);
		_armyFarBow.SetColor(aType);
		_armyNearKnight.SetColor(aType);
		_armyFarSiege.SetColor(aType);
		_armyResource.SetColor(aType);
		_armyT1.SetColor(aType);
		_armyT2.SetColor(aType);
		_armyT3.SetColor(aType);
	}

	private void InputChanged()
	{
		// An emptied box is rewritten as "0" so the parse below has a number to read.
		if (string.IsNullOrEmpty(_input.value))
		{
			SetInputValue("0");
		}
		int total = int.Parse(_input.value);
		// Values below the maximum move the slider proportionally, and anything at or above it is
		// clamped. With a maximum of 1000, typing 250 sets the slider to 0.25, while typing 1500
		// rewrites the box to 1000 and fills the slider.
		if(total < _maxArmy)
		{
			SetSliderValue(total*1.0F/_maxArmy);
		}
		else
		{
			SetInputValue(_maxArmy.ToString());
			SetSliderValue(1);
		}
		TriggerOnTotalArmyChanged();
	}

	public int TotalCount
	{
		get
		{
			// Read from the input text on each access, so it reflects the last clamped or
			// slider-derived value.
			return int.Parse(_input.value);
		}
	}

	private void SetInputValue(string value)
	{
		// The Unity object check is also false for a destroyed component; in that case only an
		// error is logged.
		if (_input)
		{
	  		LogUtil.Debug("MarchFilter SetInputValue {0}", value);
			_input.value = value;
		}
		else
		{
	  		Log.ETag("ui","MarchFilter SetInputValue _input is null");
		}
	}

	private void SetSliderValue(float value)
	{
		if (_slider)
		{
	  		LogUtil.Debug("MarchFilter SetSliderValue {0}", value);
			_slider.value = value;
		}
		else
		{
	  		Log.ETag("ui","MarchFilter SetSliderValue _slider is null");
		}
	}

	protected void  TriggerOnTotalArmyChanged()
	{
		if(OnTotalArmyChanged != null)
		{
			// The event carries the parsed input text, not _totalArmy, so it matches what the box
			// shows.
			OnTotalArmyChanged(this, new MarchFilterEventArgs(int.Parse(_input.value)));
		}	
	}

	protected void TriggerOnShowed()
	{
		if(OnShowed != null)
		{
			// Value is 1 when the panel is now open and 0 when it is closed.
			OnShowed(this, new MarchFilterEventArgs(_show?1:0));
		}	
	}

	private void SliderChanged()
	{
		// Converts the slider fraction back to a whole count: 0.333 with a maximum of 1000 rounds
		// to 333.
		SetInputValue(Mathf.RoundToInt(_slider.value * _maxArmy).ToString());
		TriggerOnTotalArmyChanged();		
	}

	public void Show()
	{
		if(_widget)
		{
			// Each call flips the open state. When the widget is missing, the state is left
			// unchanged but OnShowed still fires.
			_show = !_show;
			if(_show)
			{
				_widget.alpha = 1;
				_widget.height = 210;
			}
			else
			{
				_widget.alpha = 0;
				_widget.height = 0;
			}
		}
		TriggerOnShowed();
	}

	public void Hide()
	{

	}

	public void SetFilterTotalArmy(int total)
	{
		_totalArmy = total;
		if (_input)
		{
			SetInputValue(_totalArmy.ToString());
			// Sets both controls from code: with a maximum of 1200, a total of 300 puts the slider
			// at 0.25.
			SetSliderValue(_totalArmy * 1.0F / _maxArmy);
		}
		else
		{
			Log.ETag("marchFilter","input is null");
		}
		
	}

	public void SetFilterMaxArmy(int max)
	{
		_maxArmy = max;
	}

	/// <summary>
	/// Arguments run three level flags and then five type flags, matching buttons 6 to 8 and then 1
	/// to 5.
	/// </summary>
	public void UpdateBtnStatus(bool t1,bool t2,bool t3,bool a1,bool a2,bool a3,bool a4,bool a5)
	{
		_armyNearSoldier.SetEnable(a1);
		_armyFarBow.SetEnable(a2);
		_armyNearKnight.SetEnable(a3);
		_armyFarSiege.SetEnable(a4);
		_armyResource.SetEnable(a5);
		_armyT1.SetEnable(t1);
		_armyT2.SetEnable(t2);
		_armyT3.SetEnable(t3);
		// Repaints because SetColor reads each button's enabled state.
		SetTargetArmyType(_armyType);
	}

	private readonly UIWidget _widget;

	private readonly UIInput _input;

	private readonly UISlider _slider;

	private readonly MarchFilterItem _armyNearSoldier;

	private readonly MarchFilterItem _armyFarBow;

	private readonly MarchFilterItem _armyNearKnight;

	private readonly MarchFilterItem _armyFarSiege;

	private readonly MarchFilterItem _armyResource;
	//等级
	private readonly MarchFilterItem _armyT1;

	private readonly MarchFilterItem _armyT2;

	private readonly MarchFilterItem _armyT3;

	//部队信息
	private int _totalArmy;

	private int _maxArmy;

	private int _armyType;

    private bool _show;
}

public class MarchFilterItem : UiComponent
{
	public MarchFilterItem(Transform trans, int armyType):base(trans)
	{
		_armyType = armyType;
		_btn = trans.GetComponent<UIButton>();
		_lbl = this.GetElement<UILabel>("Lbl");
		_lbl.color = Color.white;	//白色

        // Clicks go out as a global event carrying this button's type number, which
        // MarchItemsMoudle subscribes to.
        this.SetButtonClickEvent(_btn,ClickBtn);
	}

    private void ClickBtn()
    {
        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_MarchFilterItemClicked,_armyType));
    }

	/// <summary>
	/// A zero target gives every label the default tint. Otherwise, only an enabled button of type
	/// 1 to 3 facing a target of 1 to 3 gets a relative tint from GetColor; all other cases keep
	/// the default.
	/// </summary>
	public void SetColor(int aType)
	{
		if (aType == 0)
		{
			// Labels use NGUI inline color markup, [RRGGBB]text[-].
			_lbl.text = string.Format("[{0}]{1}[-]", "FBFFC9", GetBtnName());
		}
		else if (_armyType > 5)
		{
			if (aType <= 5)
			{
				_lbl.text = string.Format("[{0}]{1}[-]", "FBFFC9", GetBtnName());
			}
			else
			{
				_lbl.text = string.Format("[{0}]{1}[-]", "FBFFC9", GetBtnName());
			}
		}
		else
		{
			if (_armyType > 3 || aType > 3)
			{
				_lbl.text = string.Format("[{0}]{1}[-]", "FBFFC9", GetBtnName());//白色
			}
			else
			{
				if (!_btn.isEnabled)
				{
					_lbl.text = string.Format("[{0}]{1}[-]", "FBFFC9", GetBtnName());
				}
				else
				{
					_lbl.text = string.Format("[{0}]{1}[-]", GetColor(aType), GetBtnName());
				}
			}
		}
	}

	public void SetEnable(bool enable)
	{
		if (_btn.isEnabled != enable)
		{
			_btn.isEnabled = enable;
		}

	}

	/// <summary>
	/// Compares the button type with the target. Types 1 and 3 are special-cased against each
	/// other; otherwise a higher button type gets the first tint, a lower one the second, and equal
	/// types keep the default. Button 2 against target 1 returns "00F600", and button 1 against
	/// target 3 also returns "00F600" even though 1 is lower.
	/// </summary>
	private string GetColor(int aType)
	{
		if (aType == 3 && _armyType == 1)
		{
			return "00F600";
		}

		if (_armyType == 3 && aType == 1)
		{
			return "FF2200";
		}

		if (_armyType > aType)
		{
			return "00F600";
		}

		if (_armyType < aType)
		{
			return "FF2200";
		}
		return "FBFFC9";
	}

	/// <summary>
	/// Type numbers outside 1 to 8 produce an empty label.
	/// </summary>
	private string GetBtnName()
	{
		switch (_armyType)
		{
			case 1:
				return I18N.T("kuaisubiandui_01");
			case 2:
				return I18N.T("kuaisubiandui_02");
			case 3:
				return I18N.T("kuaisubiandui_03");
			case 4:
				return I18N.T("kuaisubiandui_04");
			case 5:
				return I18N.T("kuaisubiandui_05");
			case 6:
				return I18N.T("kuaisubiandui_06");
			case 7:
				return I18N.T("kuaisubiandui_07");
			case 8:
				return I18N.T("kuaisubiandui_08");
			default:
				return string.Empty;
		}
	}

	//该兵种定义
	private readonly int _armyType;

	private readonly UILabel _lbl;

	private readonly UIButton _btn;
}


/// <summary>
/// Single-int payload shared by both events: either the chosen count or the open flag.
/// </summary>
public class MarchFilterEventArgs : EventArgs
{
	public MarchFilterEventArgs(int value)
	{
		Value = value;
	}

	public int Value { get; private set; }
}
