/*
 * Handles an NGUI OnClick by fading out and deactivating every active child panel, then
 * deactivating this object itself.
 */
using UnityEngine;

public class TouchPanle: MonoBehaviour {
    void Start () {
    }

    void Update () {
    }

    void OnClick()
    {
        for(int i = 0;i<transform.childCount;i++)
        {
            if (transform.GetChild(i).gameObject.activeInHierarchy)
            {
                // Assumes each active child has a UIPanel component.
                transform.GetChild(i).GetComponent<UIPanel>().alpha = 0;
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        gameObject.SetActive(false);
    }
}
