using UnityEngine;

/// <summary>
/// On a march model: while enabled, the kingdom camera moves along with the model, by the
/// distance the model moved each frame.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    private Vector3 _lastPos;

    protected void OnEnable()
    {
        _lastPos = transform.position;
    }

    protected void LateUpdate()
    {
        Vector3 pos = transform.position;
        float dx = pos.x - _lastPos.x;
        float dz = pos.z - _lastPos.z;
        _lastPos = pos;
        if (dx == 0f && dz == 0f)
        {
            return;
        }
        var scene = KindomSceneMgr.Instance;
        if (scene != null && scene.m_CameraDrag != null)
        {
            scene.m_CameraDrag.Set_Pos_Smooth(dx, dz, 1f);
        }
    }
}
