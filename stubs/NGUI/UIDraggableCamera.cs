// Stands in for NGUI's UIDraggableCamera: the camera that UI drags move, kept inside the widgets under
// rootForBounds. Only its settings are kept: no drag reaches it in this build.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UIDraggableCamera : MonoBehaviour
{
	public Transform rootForBounds;
}
