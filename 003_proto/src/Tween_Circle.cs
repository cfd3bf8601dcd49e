/*
 * Tilts the object to follow finger drags. While enabled it stores the latest drag delta as target
 * angles. Each LateUpdate eases the current angles toward those targets and applies them as local
 * rotation. reset_GO zeroes everything, and Reset_Des removes any iTween and zeroes rotation only.
 */
using UnityEngine;

public class Tween_Circle : MonoBehaviour
{
	float Idealxraw;
	float Idealyraw;
	float xraw;
	float yraw;
	private float smoothOrbitSpeed=4F;
	
	private void OnEnable()
	{
		
		FingerGestures.OnFingerDragMove += FingerGestures_OnDragMovecard;
	}
	
	
	private void OnDisable()
	{
		
		FingerGestures.OnFingerDragMove -= FingerGestures_OnDragMovecard;
	}
	
	void FingerGestures_OnDragMovecard( int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		// The axes are swapped: vertical drag tilts around X, and horizontal drag tilts around Y,
		// which is negated when applied.
		Idealxraw = (delta.y);
		Idealyraw = (delta.x);
	}
	void LateUpdate()
	{
		// Each frame closes deltaTime*4 of the gap. At 60 fps that is about 0.067, so a 10 degree
		// gap shrinks to about 9.3.
		xraw = Mathf.Lerp(xraw, Idealxraw,Time.deltaTime*smoothOrbitSpeed);
		yraw = Mathf.Lerp(yraw, Idealyraw,Time.deltaTime*smoothOrbitSpeed);
		transform.localRotation = Quaternion.Euler(xraw, -yraw, 0);
	}
	
	public void reset_GO()
	{
		Idealxraw = 0;
		Idealyraw = 0;
		xraw = 0;
		yraw = 0;
		transform.localRotation = Quaternion.Euler(0, 0,0);
	}
	
	public void Reset_Des()
	{
		iTween itween = transform.GetComponent<iTween>();
		if(itween!=null)
		{
			UnityEngineExtends.DestroyComponent(itween);
		}
		transform.localRotation=Quaternion.Euler(0,0,0);
	}
}
