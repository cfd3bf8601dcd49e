/*
 * Wraps a Unity Camera and its companion UICamera so callers can query and toggle them without
 * null checks of their own. Either constructor takes one of the two and looks up the other on the
 * same transform, and IsUiCamera records which one was given. Each accessor first runs CheckCamera
 * or CheckUiCamera. When the target is missing, these log under the camera tag and the accessor
 * returns a default: false, null, a zero vector, an empty Ray or 0. FindCamera builds a wrapper
 * from a scene path and resets that camera's viewport to full screen.
 */
using UnityEngine;

public class GalveniaCamera
{
    private static float _screenHeight;
    private static float _screenWidth;

    private readonly Camera _camera;

    private readonly UICamera _uiCamera;

    /// <summary>
    /// A null camera is accepted; the UICamera lookup is then skipped and _uiCamera stays null, so
    /// UiEnabled reports false.
    /// </summary>
    public GalveniaCamera(Camera camera)
    {
        _camera = camera;
        if (camera)
        {
            _uiCamera = camera.transform.GetComponent<UICamera>();
        }
    }

    /// <summary>
    /// Mirror of the Camera constructor: with a null uiCamera, _camera stays null and every
    /// camera-based member returns its default.
    /// </summary>
    public GalveniaCamera(UICamera uiCamera)
    {
        IsUiCamera = true;
        _uiCamera = uiCamera;
        if (uiCamera)
        {
            _camera = uiCamera.transform.GetComponent<Camera>();
        }
    }

    public bool IsUiCamera { get; private set; }

    public bool Enabled
    {
        get
        {
            if (!CheckCamera())
            {
                return false;
            }
            return _camera.enabled;
        }
    }


    public bool UiEnabled
    {
        get
        {
            if (!CheckUiCamera())
            {
                return false;
            }
            return _uiCamera.enabled;
        }
    }

    public bool ActiveSelf
    {
        get
        {
            // transform already logs through CheckCamera when the camera is missing, so that case
            // logs two messages here.
            if (transform == null)
            {
                Log.ETag("camera", "transform is null");
                return false;
            }
            return transform.gameObject.activeSelf;
        }
    }

    public Camera NativeCamera
    {
        get { return _camera; }
    }


    public Transform transform
    {
        get
        {
            if (!CheckCamera())
            {
                return null;
            }
            return _camera.transform;
        }
    }

    public float FieldOfView
    {
        get
        {
            // Yields 0 when no camera is wrapped, so callers cannot tell a missing camera from a
            // zero field of view.
            float ret = 0f;
            if (!CheckCamera())
            {
                return ret;
            }
            else
            {
                ret = _camera.fieldOfView;
            }
            return ret;
        }
    }

    /// <summary>
    /// Returns null, after logging, when the path resolves to no node or the node has no Camera.
    /// Otherwise it uses the Camera constructor, so a UICamera on the same node is picked up too.
    /// </summary>
    public static GalveniaCamera FindCamera(string path)
    {
        GalveniaCamera ret = null;
        Transform node = UnityEngine.UnityEngineExtends.Find(path);
        if (node == null)
        {
            Log.ETag("camera", "can not find the node {0}", path);
            return ret;
        }

        Camera nodeComponent = node.GetComponent<Camera>();
        if (!nodeComponent)
        {
            Log.ETag("camera", "the node {0} does not have the Component Camera", path);
            return ret;
        }
        // Sets the viewport to the whole screen (x 0, y 0, width 1, height 1), overwriting any
        // rect previously set on the camera.
        nodeComponent.rect = new Rect(0, 0, 1, 1);
        ret = new GalveniaCamera(nodeComponent);
        return ret;
    }



    private bool CheckUiCamera()
    {
        if (_uiCamera == null)
        {
            Log.ETag("camera", "the _uiCamera is null");
            return false;
        }
        return true;
    }
    private bool CheckCamera()
    {
        if (_camera == null)
        {
            Log.ETag("camera", "the camera is null");
            return false;
        }
        return true;
    }

    public Ray ScreenPointToRay(Vector3 vec)
    {
        // With no camera, the returned Ray keeps its default zero origin and direction.
        Ray ret = new Ray();
        if (!CheckCamera())
        {
            return ret;
        }
        ret = _camera.ScreenPointToRay(vec);
        return ret;
    }

    public Vector3 ScreenToWorldPoint(Vector3 vec)
    {
        Vector3 ret = Vector3.zero;
        if (!CheckCamera())
        {
            return ret;
        }
        ret = _camera.ScreenToWorldPoint(vec);
        return ret;
    }

    public Vector3 WorldToViewportPoint(Vector3 vec)
    {
        Vector3 ret = Vector3.zero;
        if (!CheckCamera())
        {
            return ret;
        }
        ret = _camera.WorldToViewportPoint(vec);
        return ret;
    }

    public void SetCameraEnable(bool enable)
    {
        if (!CheckCamera())
        {
            return;
        }
        // Writes only when the state differs, so repeated calls with the same value leave enabled
        // untouched.
        if (_camera.enabled!=enable)
        {
            _camera.enabled = enable;    
        }
        
    }

    public void SetUiCameraEnable(bool enable)
    {
        if (!CheckUiCamera())
        {
            return;
        }
        if (_uiCamera.enabled != enable)
        {
            _uiCamera.enabled = enable;
        }
    }


    /// <summary>
    /// Goes through transform, so with no camera this logs both the null-camera and the
    /// null-transform messages and returns null.
    /// </summary>
    public T GetComponent<T>() where T : Component
    {
        T ret = null;
        if (transform == null)
        {
            Log.ETag("camera", "transform is null");
            return ret;
        }
        ret = transform.GetComponent<T>();
        return ret;
    }

    /// <summary>
    /// Each call asks Unity to add another T to the camera's GameObject; returns null when there is
    /// no camera.
    /// </summary>
    public T AddComponent<T>() where T : Component
    {
        T ret = null;
        if (transform == null)
        {
            Log.ETag("camera", "transform is null");
            return ret;
        }
        ret = transform.gameObject.AddComponent<T>();
        return ret;
    }
    
}
