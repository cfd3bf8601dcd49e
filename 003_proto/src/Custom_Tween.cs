/*
 * Moves and turns the object's local transform from its current pose toward a target over a set
 * duration, driven by Update each frame. Init_Pos_Rot records the start pose, the target, the
 * start time and the duration, then raises the flags. Update works out the progress as elapsed
 * time divided by duration. It calls GetCurPos and GetCurQua, which write into the shared Pos_Cur
 * and Qua_Cur fields, and then assigns those fields to the transform. Once elapsed time passes the
 * duration, isTweening drops and Update does nothing until Init_Pos_Rot is called again.
 */
using UnityEngine;
using DG.Tweening;

public class Custom_Tween : MonoBehaviour {

    private bool isTweening = false; 

    private bool isTween_Position = false;
    private bool isTween_Alpha = false;
    private bool isTween_Rotation= false;

    private UIRect mRect ;
   
    private Vector3 Pos_Star;
    private Vector3 Pos_End;
    private Vector3 Pos_Cur = new Vector3(0, 0, 0);

    private Quaternion Qua_Star;
    private Quaternion Qua_End;
    private Quaternion Qua_Cur = Quaternion.Euler(0, 0, 0);

    private float m_RunTime;
    private float m_TWeen_Time;
	// Use this for initialization

    public void Init_Pos_Rot(float _Ttime, Vector3 _pos, Quaternion _que)
    {

        // Sets the reference time for the progress fraction, so a second call restarts the tween
        // from whatever pose the object has then.
        m_RunTime = Time.time; ;
        m_TWeen_Time = _Ttime;

        Pos_Star = new Vector3(  transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        Pos_End = _pos;

        Qua_Star = Quaternion.Euler(transform.localRotation.x, transform.localRotation.y, transform.localRotation.z);
     
        Qua_End = _que;

        Qua_Cur = Quaternion.Euler(0, 0, 0);

        isTween_Position = true;
        isTween_Rotation = true;
        isTweening = true;

    }

    void Update()
    {
        if (isTweening)
        {
            if (Time.time - m_RunTime > m_TWeen_Time)
            {
                isTweening = false;
                return;
            }

            if (isTween_Position)
            {
                GetCurPos();
                transform.localPosition = Pos_Cur;
            }

            if (isTween_Alpha)
            {
                mRect.alpha = Mathf.Lerp(1, 0, (Time.time - m_RunTime) / m_TWeen_Time);
            }
            if (isTween_Rotation)
            {
                GetCurQua();
                transform.localRotation = Qua_Cur;
            }
        }
    }

    void GetCurPos() {
        // Only x and y are interpolated, and Pos_Cur.z keeps its value. Example: start x 0, end x
        // 100, duration 2 s and 0.5 s elapsed give t = 0.25 and x = 25.
        Pos_Cur.x = Mathf.Lerp(Pos_Star.x, Pos_End.x, (Time.time - m_RunTime) / m_TWeen_Time);
        Pos_Cur.y = Mathf.Lerp(Pos_Star.y, Pos_End.y, (Time.time - m_RunTime) / m_TWeen_Time);
    }

    void GetCurQua()
    {
        Qua_Cur.x = Mathf.Lerp(Qua_Star.x, Qua_End.x, (Time.time - m_RunTime) / m_TWeen_Time);
        Qua_Cur.y = Mathf.Lerp(Qua_Star.y, Qua_End.y, (Time.time - m_RunTime) / m_TWeen_Time);
    }


}
