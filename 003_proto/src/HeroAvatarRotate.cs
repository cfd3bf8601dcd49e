/*
 * Lets the player spin the hero model by dragging on it and open the hero model page by tapping
 * it. It also disables the animator while the current hero's state is Warpath or Gather. All of
 * this runs in Update every frame. Both pointer checks raycast for an object named
 * "modelCollider", each through a different camera.
 */
using UnityEngine;

/// <summary>
/// 英雄形象旋转
/// </summary>
public class HeroAvatarRotate : MonoBehaviour
{
    /// <summary>
    /// Rotates the hero model on drag and opens its detail view on a tap; the animator is paused
    /// while the hero is out on a march or gathering.
    /// </summary>
    Animator _ani;
    float _y;
    Vector3 _mouseDownPos;
    //这个值 越大旋转越快
    private float _speed = 100f;

    protected void Awake()
    {
        _ani = transform.GetComponent<Animator>();
        UIEventListener.Get(transform).onClickTransform += go =>
        {
            Debug.LogError(go.name);
        };
    }

    /// <summary>
    /// True only while mouse button 0 is held and the first touch is moving, so a plain mouse drag
    /// with no touch does not rotate.
    /// </summary>
    public static bool TouchIng()
    {

        if (Input.GetMouseButton(0) && Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                return true;
            }
        }

        return false;
    }

    protected void Update()
    {
        //播放动画
        if (HeroMgr.Instance.CurrentHeroInfo != null)
        {
            var state = HeroMgr.Instance.CurrentHeroInfo.heroState;
            _ani.enabled = !(state == (int) HeroMgr.HeroState.Warpath || state == (int) HeroMgr.HeroState.Gather);
        }
        else
        {
            _ani.enabled = true;
        }

        //添加旋转
        if (TouchIng())
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == "modelCollider")
                {
                    // Horizontal pointer movement scaled by frame time and _speed, applied negated
                    // about the Y axis.
                    _y = (Input.GetAxis("Mouse X")*Time.deltaTime*_speed);
                    transform.Rotate(new Vector3(0f, -_y, 0f));
                }
            }
        }

        //添加跳转
        if (Input.GetMouseButtonUp(0))
        {
            var ray = Director.Instance.ScreenPointToRay(CameraType.MainUiCamera, Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.name == "modelCollider")
                {
                    // A running guide blocks the tap; these returns also skip the press-position
                    // update at the end of Update for this frame.
                    if (GuideMgr.Instance.IsGuideing)
                    {
                        return;
                    }
                    //引导中点到其它按钮就关闭引导
                    if (GuideMgr.Instance.IsGuideing && GuideMgr.Instance.IsMaskCenter)
                    {
                        return;
                    }
                    //从左向右滑动也会处发
                    if (Vector3.Distance(Input.mousePosition, _mouseDownPos) > UIMgr.Instance.TouchOffset)
                    {
                        return;
                    }
                    Utils.SetCameraVisible(false);
                    UIMgr.Instance.Open(EUIPage.UI_Change_Hero_Model);
                    UIMgr.Instance.Close(EUIPage.UI_HeroParticularInfo);
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Recorded last in the frame, so the release check above compares against a press from
            // an earlier frame.
            _mouseDownPos = Input.mousePosition;
        }
    }
}
