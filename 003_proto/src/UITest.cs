/*
 * Moves its GameObject through the local-space points in paths over 1.2 seconds with quadratic
 * easing, turning to face along the path.
 */
using UnityEngine;

public class UITest : MonoBehaviour
{

    public Vector3[] paths = new Vector3[3];

    public UITest()
    {
        
    }

    public void Move()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("path", paths, "easeType", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.none, "islocal", true, "orienttopath", true, "time", 1.2f));
    }
}
