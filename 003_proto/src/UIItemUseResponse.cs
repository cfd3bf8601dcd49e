using UnityEngine;

/// <summary>
/// Tapping anywhere on this panel hides it; the panel is deactivated, not destroyed, so it can be
/// shown again.
/// </summary>
public class UIItemUseResponse : MonoBehaviour
{

	// Use this for initialization
	void Awake()
    {
        UIEventListener.Get(transform).onClick = CloseFunc;
	}
    void CloseFunc()
    {
        gameObject.SetActive(false);
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
