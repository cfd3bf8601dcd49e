using UnityEngine;

/// <summary>
/// Moves the city's main camera. MoveTarget glides it over the ground until it looks at the given
/// point, keeping its height and angle; isMoving is true until it arrives, and its arrival is
/// told through EventSysteam.UpMoveCamerMsg (the land guide waits for it). PauseCamera holds a
/// glide until StartCamera, StopCarmera ends it, ResetCamera puts the camera back where it
/// started.
/// </summary>
public class CameraPath : MonoBehaviour
{
    public bool isMoving;

    private Vector3 _startPos;
    private Quaternion _startRot;
    private Vector3 _target;
    private float _speed;
    private bool _paused;

    protected void Awake()
    {
        _startPos = transform.position;
        _startRot = transform.rotation;
    }

    public void ResetCamera()
    {
        isMoving = false;
        _paused = false;
        transform.position = _startPos;
        transform.rotation = _startRot;
    }

    public void StartCamera()
    {
        _paused = false;
    }

    public void PauseCamera()
    {
        _paused = true;
    }

    public void StopCarmera()
    {
        isMoving = false;
    }

    /// <summary>
    /// Glides so that the point (x, 0, z) comes to where the camera now looks on the ground;
    /// speed scales the per-frame step.
    /// </summary>
    public void MoveTarget(float x, float z, float speed)
    {
        Vector3 pos = transform.position;
        Vector3 forward = transform.forward;
        Vector3 offset = Vector3.zero;
        if (forward.y < 0f)
        {
            // From the camera to the ground point it looks at.
            offset = forward * (-pos.y / forward.y);
        }
        _target = new Vector3(x - offset.x, pos.y, z - offset.z);
        _speed = speed;
        isMoving = true;
    }

    protected void LateUpdate()
    {
        if (!isMoving || _paused)
        {
            return;
        }
        Vector3 pos = Vector3.Lerp(transform.position, _target, Mathf.Clamp01(Time.deltaTime * _speed));
        if (Vector3.Distance(pos, _target) < 0.01f)
        {
            pos = _target;
            isMoving = false;
        }
        transform.position = pos;
        if (!isMoving)
        {
            EventSysteam.UpMoveCamerMsg();
        }
    }
}
