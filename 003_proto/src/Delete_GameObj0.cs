/*
 * Destroys its own object once the delay passed to Init has elapsed.
 */
using UnityEngine;

public class Delete_GameObj0 : MonoBehaviour {

    public void Init(float _time)
    {
        Invoke("Destorythis", _time);
    }
    void Destorythis()
    {
        transform.DestroyObj();
    }

}
