/*
 * Checkbox that toggles GuideMgr.ISOpenGuide when its Collider is clicked and shows the mark
 * sprite only while the flag is on; Awake syncs the mark with the current value.
 */
using UnityEngine;

public class GuideCheckbox : MonoBehaviour {

    public GameObject Collider;

    public UISprite mark;

	// Use this for initialization
	void Awake () {

        this.mark.gameObject.SetActive(GuideMgr.ISOpenGuide);

        UIEventListener.Get(Collider.transform).onClick = ColliderFunc;
	}

    void ColliderFunc()
    {
        GuideMgr.ISOpenGuide = !GuideMgr.ISOpenGuide;

        mark.gameObject.SetActive(GuideMgr.ISOpenGuide);
    }

	void Start () {

        UIEventListener.Get(transform).onClick = npcFUNC;
	}

    void npcFUNC()
    {
        Debug.LogError("npcFUNC!");
    }
	void Update () {
	}
}
