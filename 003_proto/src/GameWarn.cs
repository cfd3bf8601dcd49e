/*
 * Removes its own object immediately, one second after the component starts.
 */
using UnityEngine;

public class GameWarn : MonoBehaviour
{
    void Start()
    {
        Invoke("Inv", 1);
    }

    void Inv()
    {
        transform.DestroyImmediateObj();
    }
}
