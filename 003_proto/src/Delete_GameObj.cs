/*
 * Removes its object after a delay. While it waits it can also slide the object in x and y toward
 * a target and fade its UIRect alpha from 1 to 0. Both Init overloads schedule Destorythis through
 * Invoke. The three-argument overload also stores the start pose, start time and flags that Update
 * reads each frame.
 */
using UnityEngine;

public class Delete_GameObj : MonoBehaviour {

    private bool isTween_Position = false;
    private bool isTween_Alpha = false;

    private UIRect mRect;

    private Vector3 Pos_Star;
    private Vector3 Pos_End;
    private Vector3 Pos_Cur ;

    private float m_RunTime;
    private float m_TWeen_Time;

    public void Init(float _time) {
        // Invoke finds the method by its name string, so renaming Destorythis quietly stops the
        // removal.
        Invoke("Destorythis", _time);
    }

    public void Init(float _Dtime, float _Ttime, Vector3 _pos)
    {

        m_RunTime = Time.time; ;
        m_TWeen_Time = _Ttime;

        Pos_Star = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        Pos_Cur = new Vector3(0,0, 0);

        Pos_End = _pos;
        isTween_Position = true;
        isTween_Alpha = true;
        // The alpha fade in Update needs a UIRect on this same object.
        mRect = transform.GetComponent<UIRect>();
        Invoke("Destorythis", _Dtime);
    }

    void Destorythis() {
        transform.DestroyObj();
    }

	// Update is called once per frame
	void Update () {

        if (isTween_Position)
        {
            GetCurPos();
            transform.localPosition = Pos_Cur;
        }

        if (isTween_Alpha)
        {

            mRect.alpha = Mathf.Lerp(1, 0, (Time.time - m_RunTime) / m_TWeen_Time);
        }
        
	}

    public void GetCurPos() {

        Pos_Cur.x = Mathf.Lerp(Pos_Star.x, Pos_End.x, (Time.time - m_RunTime) / m_TWeen_Time);
        Pos_Cur.y = Mathf.Lerp(Pos_Star.y, Pos_End.y, (Time.time - m_RunTime) / m_TWeen_Time);
    }

   
}
