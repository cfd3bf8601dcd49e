/*
 * Handles clicks on a march model. A click that reaches the march through the kingdom camera opens
 * the touch panel and turns on camera follow, but only for the local user's own non-spy marches.
 * LateUpdate turns the click collider off while it overlaps the target land. OnDestroy closes the
 * panel if this march was the selected point.
 */
using UnityEngine;
using System.Collections;

public class MarchTouch : MonoBehaviour
{
	private CameraFollow cf;

	marchinfo selfMarch;

    Vctor2 _targetPos;
    bool _hasTarget = false;

	void Awake ()
	{
		EventSysteam.CloseCameraFollow += CloseCameraFollow;

	}
	/// <summary>
	/// Reads the march data from the parent's ModelBase, so the parent must still have that
	/// component when this object is destroyed.
	/// </summary>
	void OnDestroy()
	{
		//获取marchTouch组件上一级父类的信息
		selfMarch = gameObject.transform.parent.gameObject.GetComponent<ModelBase>().CurrentMarchInfo;
		
		/*如果点击的军队处于选中状态,并且长摁该军队删除军队时,请关闭panel界面*/
        PointInfo info = DataMgr.Instance.CSPointInfo;
		if (info != null
			&& info.Ptype == PointType.type_march
			&& selfMarch != null
			&& info.marchInfo.marchID == selfMarch.marchID)
		{
			if (UIMgr.Instance)
			{
			    UIMgr.Instance.CloseUITouchPanel();
			}
		}
		EventSysteam.CloseCameraFollow -= CloseCameraFollow;
	}

	void OnMouseUp()
	{
		if (GuideMgr.Instance.IsGuideing)
		{
			return;
		}

		// Acts only when NGUI reports the main UI camera's own object as hovered, so clicks on UI
		// widgets are ignored.
		if (UICamera.hoveredObject == UICamera.mainCamera.gameObject)
		{
			Ray m_ray = Director.Instance.ScreenPointToRay(CameraType.KingdomCamera, Input.mousePosition);
			RaycastHit m_hit;
			// The raycast's return value is not checked. On a miss, m_hit has no collider, so the
			// tag test below does nothing.
			Physics.Raycast(m_ray, out m_hit);
			if (m_hit.collider && m_hit.collider.CompareTag("MarchArmy"))
			{
				OnClickGameObject();
			}
		}
	}

    /// <summary>
    /// Does nothing while a touch panel is already open, and does nothing for spy marches or
    /// marches with no data.
    /// </summary>
    public void OnClickGameObject()
    {
        KindomSceneMgr.Instance.OffLandTwinkle();
        if (!UIMgr.Instance.isTouchPanelOpen)
            if (Judge_March_Type())
                StartCoroutine(EnableCameraMove());

    }

    IEnumerator EnableCameraMove()
    {
        // Waits until the end of the frame before building the point info.
        yield return new WaitForEndOfFrame();
        PointInfo pointInfo = new PointInfo();
        pointInfo.Ptype = PointType.type_march;

		pointInfo.marchInfo = gameObject.transform.parent.gameObject.GetComponent<ModelBase>().CurrentMarchInfo;
		if (pointInfo.marchInfo == null)
		{
			Log.ETag("march", "行军队列的部队信息为空");
			yield break;
		}

        // Other players' marches get neither camera follow nor a panel.
        if (pointInfo.marchInfo.UserID == DataMgr.Instance.UserData.UserId)//只允许镜头跟踪你自己的行军队列
        {
            if (cf == null)
                cf = transform.GetComponent<CameraFollow>();
            cf.SetSafeEnable(true);
            // Waits one more frame after enabling follow, then opens the panel.
            yield return new WaitForEndOfFrame();
            pointInfo.obj = gameObject;
            pointInfo.scale = 1.0f;
            Log.DTag("march", "openUI_TouchPanel marchInfo:{0}", pointInfo.marchInfo.ToString());
            UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, pointInfo);
        }
    }

    private void CloseCameraFollow()
    {
        if (cf == null)
            cf = transform.GetComponent<CameraFollow>();
        cf.SetSafeEnable(false);

    }
    /// <summary>
    /// Returns false when the parent has no march data or the march is a spy, and true for every
    /// other type.
    /// </summary>
    private bool Judge_March_Type()
    {
        marchinfo curMarch = gameObject.transform.parent.gameObject.GetComponent<ModelBase>().CurrentMarchInfo;
        if (curMarch != null)
        {
            if (curMarch.MType == march_Type.spy_go ||
                curMarch.MType == march_Type.spy_back)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        return true;
    }

    public void SetTargetPos(Vctor2 targetPos)
    {
        _targetPos = targetPos;
        // Once set, the target stays active. No code shown here clears _hasTarget.
        _hasTarget = true;
    }

    protected void LateUpdate()
    {
        // Checks only while the collider is enabled. Once an overlap turns it off, this block no
        // longer runs, so only other code can turn it back on.
        if (_hasTarget && transform.collider && transform.collider.enabled)
        {
            // When the target land is not loaded, the collider is kept enabled.
            if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(_targetPos))
            {
                KLandMgr land = KindomSceneMgr.Instance.m_Kland_Dic[_targetPos];

                SetColliderEnable(
                    !(transform.collider.bounds.Intersects(land.collider.bounds))
                );
            }
            else
            {
                SetColliderEnable(true);
            }
        }
    }

    void SetColliderEnable(bool enable)
    {
        // Logs and writes only when the state actually changes.
        if (transform.collider 
            && transform.collider.enabled != enable)
        {
            Log.DTag("collider", "march touch collider is {0}", enable);
            transform.collider.enabled = enable;
        }
    }
}
