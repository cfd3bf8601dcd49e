// Stands in for NGUI's UICamera: the event camera's shared state, and Notify, which delivers an event
// message to an object. No ray is cast; the player stand-in delivers touches through Notify.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
	static public List<UICamera> list = new List<UICamera>();

	static public Camera currentCamera = null;
	static public GameObject hoveredObject;
	static public GameObject selectedObject;
	static public GameObject genericEventHandler;
	static public Vector3 lastWorldPosition = Vector3.zero;

	static int mNotifying = 0;

	public bool useMouse = true;
	public bool useTouch = true;

	Camera mCam;

	public Camera cachedCamera
	{
		get
		{
			if (mCam == null) mCam = GetComponent<Camera>();
			return mCam;
		}
	}

	/// <summary>The enabled, active event camera of the highest camera depth (the first of equals).</summary>
	static public UICamera eventHandler
	{
		get
		{
			UICamera best = null;
			for (int i = 0; i < list.Count; ++i)
			{
				UICamera cam = list[i];
				if (cam == null || !cam.enabled || !NGUITools.GetActive(cam.gameObject)) continue;
				if (best == null || cam.cachedCamera.depth > best.cachedCamera.depth) best = cam;
			}
			return best;
		}
	}

	static public Camera mainCamera
	{
		get
		{
			UICamera mouse = eventHandler;
			return (mouse != null) ? mouse.cachedCamera : null;
		}
	}

	/// <summary>Sends funcName(obj) to go if it is active (no receiver needed), then to the generic event
	/// handler. A touch is OnPress(true), OnPress(false), OnClick(null) on the touched object.</summary>
	static public void Notify (GameObject go, string funcName, object obj)
	{
		if (mNotifying > 10) return;
		if (go != null && go.activeInHierarchy)
		{
			++mNotifying;
			if (currentCamera == null) currentCamera = mainCamera;
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
			if (genericEventHandler != null && genericEventHandler != go)
				genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
			--mNotifying;
		}
	}

	void Awake () { list.Add(this); }

	void OnDestroy () { list.Remove(this); }

	void Update ()
	{
		// the event camera is the current camera of the events it handles
		if (eventHandler == this) currentCamera = cachedCamera;
	}
}
