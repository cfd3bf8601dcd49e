// Stands in for NGUI's UIInput: an input field's value (cut to characterLimit) shown on its label, or the
// default text while empty; onChange and onSubmit run with UIInput.current set. The player stand-in
// types by setting value and calling Submit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	static public UIInput current;
	static public UIInput selection;

	public UILabel label;
	public int characterLimit = 0;
	public Color activeTextColor = Color.white;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue;
	[System.NonSerialized] protected string mDefaultText = "";
	[System.NonSerialized] protected Color mDefaultColor = Color.white;
	[System.NonSerialized] protected bool mDoInit = true;
	[System.NonSerialized] protected int mCursor = 0;

	public string defaultText
	{
		get
		{
			if (mDoInit) Init();
			return mDefaultText;
		}
		set
		{
			if (mDoInit) Init();
			mDefaultText = value;
			UpdateLabel();
		}
	}

	public string value
	{
		get
		{
			if (mDoInit) Init();
			return mValue ?? "";
		}
		set
		{
			if (mDoInit) Init();
			if (value == null) value = "";
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue != value)
			{
				mValue = value;
				mCursor = value.Length;
				UpdateLabel();
				ExecuteOnChange();
			}
		}
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (!value)
			{
				if (isSelected) UICamera.Notify(gameObject, "OnSelect", false);
			}
			else if (!isSelected) UICamera.Notify(gameObject, "OnSelect", true);
		}
	}

	public int cursorPosition
	{
		get { return isSelected ? mCursor : value.Length; }
		set { mCursor = Mathf.Clamp(value, 0, this.value.Length); }
	}

	protected void Init ()
	{
		if (label == null) label = GetComponentInChildren<UILabel>(true);
		if (mDoInit && label != null)
		{
			mDoInit = false;
			mDefaultText = label.text;
			mDefaultColor = label.color;
			if (mValue == null) mValue = "";
			UpdateLabel();
		}
	}

	protected virtual void Start ()
	{
		if (mDoInit) Init();
	}

	protected virtual void OnSelect (bool isSelected)
	{
		if (isSelected)
		{
			selection = this;
			UICamera.selectedObject = gameObject;
		}
		else if (selection == this)
		{
			selection = null;
			if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
		}
		UpdateLabel();
	}

	/// <summary>A click selects the field, as NGUI does with the touched object.</summary>
	protected virtual void OnClick ()
	{
		if (!isSelected) isSelected = true;
	}

	public void Submit ()
	{
		if (NGUITools.GetActive(this))
		{
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onSubmit); }
				finally { current = null; }
			}
		}
	}

	protected void ExecuteOnChange ()
	{
		if (current == null && EventDelegate.IsValid(onChange))
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}

	/// <summary>The label shows the value, or the default text in its first colour while the value is empty.</summary>
	public void UpdateLabel ()
	{
		if (label == null) return;
		if (mDoInit) Init();
		bool isEmpty = string.IsNullOrEmpty(mValue);
		if (isEmpty && !isSelected)
		{
			label.text = mDefaultText;
			label.color = mDefaultColor;
		}
		else
		{
			label.text = mValue ?? "";
			label.color = isSelected ? activeTextColor : mDefaultColor;
		}
	}
}
