// Stands in for UIFollowTarget of NGUI's HUD Text add-on (Target as the game names it): keeps this UI
// object over the screen position of a Target seen by the game camera.
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
	public Transform Target;
	public Camera gameCamera;
	public Camera uiCamera;

	void LateUpdate ()
	{
		if (Target == null) return;
		if (gameCamera == null) gameCamera = Camera.main;
		if (uiCamera == null) uiCamera = UICamera.mainCamera;
		if (gameCamera == null || uiCamera == null) return;

		Vector3 pos = gameCamera.WorldToViewportPoint(Target.position);
		pos = uiCamera.ViewportToWorldPoint(new Vector3(pos.x, pos.y, 0f));
		transform.position = pos;
		Vector3 local = transform.localPosition;
		local.x = Mathf.RoundToInt(local.x);
		local.y = Mathf.RoundToInt(local.y);
		local.z = 0f;
		transform.localPosition = local;
	}
}
