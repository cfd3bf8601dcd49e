/*
 * Drives a two-position switch whose knob, the child named fill, is moved by a TweenPosition
 * between +movePoint and -movePoint, a quarter of the border width either side of centre. True
 * rests at +movePoint with the tween reversed and false at -movePoint with it played forward; Set
 * changes the state, runs the onSwich listeners, then plays the tween. Awake must find the knob
 * and Start must read the tween before clicks or drags work. With useDarg the knob can also be
 * dragged along x within that range, and its release position decides the state.
 */
using UnityEngine;
using System.Collections.Generic;

public class mSwitchButton : MonoBehaviour
{

    [HideInInspector]
    public GameObject sliderButton;
    [HideInInspector]
    public UIWidget sliderBorder;
    [HideInInspector]
    public bool useDarg = false;

    void Awake()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (this.transform.GetChild(i).name == "fill")
            {
                this.sliderButton = this.transform.GetChild(i).gameObject;
            }
        }
    }

    private TweenPosition tPos;
    private int movePoint;
    private UIEventListener dragBtn;

    public List<EventDelegate> onSwich = new List<EventDelegate>();

    [SerializeField]
    private bool mState = true;
    /// <summary>
    /// Writing value goes through Set, so assigning the current state fires no listeners and plays
    /// no tween.
    /// </summary>
    public bool value { get { return mState; } set { Set(value); } }

    /// <summary>
    /// Set the current state.
    /// </summary>

    public void Set(bool state)
    {
        if (mState != state)
        {
            mState = state;

            // Notify all listeners
            EventDelegate.Execute(onSwich);

            // Tween the checkmark
            if (sliderButton != null && tPos != null)
            {
                if (state)
                    tPos.PlayReverse();
                else
                    tPos.PlayForward();
            }
        }
    }

    /// <summary>
    /// Restores the full-range tween, which a drag end may have narrowed, before toggling.
    /// </summary>
    void OnClick()
    {
        tPos.from = new Vector3(movePoint, 0, 0);
        tPos.to = new Vector3(movePoint * -1, 0, 0);
        tPos.duration = 0.2F;
        value = !value;
    }

    void Start()
    {
        Log.W("Start!");
        if (this.sliderBorder == null)
        {
            this.sliderBorder = this.transform.GetComponent<UIWidget>();
        }
        // Integer division: a 200-wide border gives 50, so the knob travels between x 50 and -50.
        this.movePoint = this.sliderBorder.width / 4;
        tPos = this.sliderButton.transform.GetComponent<TweenPosition>();

        tPos.from = new Vector3(movePoint, 0, 0);
        tPos.to = new Vector3(movePoint * -1, 0, 0);
        if(useDarg && sliderButton != null)
        {
            UIDragObject dragObj = sliderButton.AddComponent<UIDragObject>();
            dragObj.target = sliderButton.transform;
            dragObj.dragEffect = UIDragObject.DragEffect.None;
            dragObj.dragMovement = new Vector3(1f, 0f, 0f);

            BoxCollider bc = sliderButton.AddComponent<BoxCollider>();
            // The collider takes the sprite's size so the knob itself can receive the drag events.
            bc.size = sliderButton.GetComponent<UISprite>().localSize;

            dragBtn = UIEventListener.Get(sliderButton.transform);
            dragBtn.onDrag += OnSliderBtnDragging;
            dragBtn.onDragEnd += OnSliderBtnDragEnd;
        }


        // Starting false, from is moved onto to, so the forward play places the knob at -movePoint
        // without visible travel.
        if (value == false)
        {
            tPos.from = new Vector3(movePoint * -1, 0, 0);
            tPos.PlayForward();
        }
    }

    void OnSliderBtnDragging(Transform go, Vector2 delta)
    {
        Vector3 SliderBtnPos = go.transform.localPosition;

        if (SliderBtnPos.x <= movePoint * -1)
        {
            go.transform.localPosition = new Vector3(movePoint * -1, 0, 0);
        }
        else if (go.transform.localPosition.x >= movePoint)
        {
            go.transform.localPosition = new Vector3(movePoint, 0, 0);
        }

    }

    private void OnSliderBtnDragEnd()
    {
        Vector3 sliderBtnPo = dragBtn.transform.localPosition;
        // Release at x 0 or left of it means false, right of it means true; if the state already
        // matches, the knob just snaps to its end.
        if (sliderBtnPo.x <= 0)
        {
            if (value == true)
            {
                tPos.from.x = dragBtn.transform.localPosition.x;
                tPos.to.x = movePoint * -1;
                tPos.duration = 0.1f;
                value = !value;
            }
            else
            {
                dragBtn.transform.localPosition = new Vector3(movePoint * -1, 0, 0);
            }
        }
        else
        {
            if (value == false)
            {
                // Set(true) plays in reverse, from to toward from, so putting the current x in to
                // makes the knob glide from where it was released to +movePoint.
                tPos.to.x = dragBtn.transform.localPosition.x;
                tPos.from.x = movePoint;
                tPos.duration = 0.1f;
                value = !value;
            }
            else
            {
                dragBtn.transform.localPosition = new Vector3(movePoint, 0, 0);
            }
        }
    }
}
