using UnityEngine;

/// <summary>
/// Camera of the world map. It glides to look at a kingdom's map position (Set_Pos_Smooth), never
/// further from where it started than m_Maxidealxaw across and m_Maxidealyaw deep (the global
/// config sets both), and Reset_Pos puts it back at the start. The camera object is made, hidden,
/// on first use; Reset_Camera shows it.
/// </summary>
public class CameraWorldMap : MonoBehaviour
{
    public float m_Maxidealxaw = 1.03f;
    public float m_Maxidealyaw = 1.05f;

    private const float Speed = 4f;
    private static CameraWorldMap _instance;
    private Vector3 _origin;
    private Vector3 _target;
    private bool _moving;

    public static CameraWorldMap Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("CameraWorldMap");
                DontDestroyOnLoad(go);
                go.AddComponent<Camera>();
                _instance = go.AddComponent<CameraWorldMap>();
                go.SetActive(false);
            }
            return _instance;
        }
    }

    protected void Awake()
    {
        _instance = this;
        _origin = transform.position;
    }

    public void Reset_Camera()
    {
        gameObject.SetActive(true);
        Reset_Pos();
    }

    public void Reset_Pos()
    {
        _moving = false;
        transform.position = _origin;
    }

    /// <summary>
    /// Glides so the camera looks at map point (x, y), that is world (x, 0, y), within the limits.
    /// </summary>
    public void Set_Pos_Smooth(float x, float y)
    {
        Vector3 look = Vector3.zero;
        Vector3 forward = transform.forward;
        if (forward.y < 0f)
        {
            look = forward * (-_origin.y / forward.y);
        }
        float dx = Mathf.Clamp(x - look.x - _origin.x, -m_Maxidealxaw, m_Maxidealxaw);
        float dz = Mathf.Clamp(y - look.z - _origin.z, -m_Maxidealyaw, m_Maxidealyaw);
        _target = new Vector3(_origin.x + dx, _origin.y, _origin.z + dz);
        _moving = true;
    }

    protected void LateUpdate()
    {
        if (!_moving)
        {
            return;
        }
        Vector3 pos = Vector3.Lerp(transform.position, _target, Mathf.Clamp01(Time.deltaTime * Speed));
        if (Vector3.Distance(pos, _target) < 0.001f)
        {
            pos = _target;
            _moving = false;
        }
        transform.position = pos;
    }
}
