/*
 * Launches a projectile from its own position along a three-point iTween curve, then hides and
 * destroys it after two seconds. The curve's shape depends on the mode: a territory-click arrow, a
 * guide or drama sequence, or normal flight.
 */
using UnityEngine;

public class FlyBody : MonoBehaviour
{

    public bool  IsArrow;    
    void Start () 
    {
        Vector3[] path = new Vector3[3];
        path[0] = transform.position;

        //点击领地释放的箭，与飞行轨迹重合很固定
        if(IsArrow)
        {
            // Offsets are in the object's own axes. For an arrow, the peak is 8 forward and 3 up,
            // and the end is 14 forward and 25 below the start.
            path[1] = transform.position + transform.forward * 8 + transform.up * 3;
            path[2] = transform.position + transform.forward * 14 + transform.up * -25;  
        }
        else if(GuideDramaAmendMgr.IsGuideDAing || GuideDramaMgr.IsGuideDramaing)//移动弓箭射速度加快
        {
            path[1] = transform.position + transform.forward * 16 + transform.up * 6;
            path[2] = transform.position + transform.forward * 32 + transform.up * -35;  
        }
        else
        {
            path[1] = transform.position + transform.forward * 8 + transform.up * 6;
            path[2] = transform.position + transform.forward * 16 + transform.up * -25;   
        }
        // The tween lasts 4.5 s, but the 2 s InvokeDestroy removes the object first, so only the
        // early part of the curve is ever seen.
        iTween.MoveTo(this.gameObject, iTween.Hash("path", path,"looptype",iTween.LoopType.none,"orienttopath",true,"movetopath",true,"time",4.5f));
        Invoke("InvokeDestroy", 2f);
        transform.SetMaterialRenderQueue(4500);
    }
    void InvokeDestroy()
    {
        transform.SetActive(false);
        transform.DestroyObj();
    }

    
}
