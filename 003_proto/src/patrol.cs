/*
 * Walks the object back and forth between a_Pos and b_Pos at 3 units per second, facing its
 * current goal. changePos records which leg is active and flips once the object is within 0.3
 * units of the goal. Awake scales the object uniformly by modleScale.
 */
using UnityEngine;

public class patrol : MonoBehaviour
{
    public Transform a_Pos;
    public Transform b_Pos;

    Transform endPos;
    private bool changePos;
    public float modleScale = 1.0f;
    float speed = 3;

    void Awake()
    {
        gameObject.transform.localScale = new Vector3(modleScale, modleScale, modleScale);
    }

    void Update()
    {
        if (!changePos)
        {
            endPos = b_Pos;
            transform.position = Vector3.MoveTowards(transform.position, endPos.position, UnityEngine.Time.deltaTime * speed);
            transform.LookAt(endPos.position);

            float dis = Vector3.Distance(endPos.position, this.transform.position);
            // MoveTowards stops on the goal without overshooting, so this distance check is met
            // once the object arrives.
            if (dis < 0.3)
            {
                changePos = true;
            }
        }
        else
        {
            endPos = a_Pos;
            transform.position = Vector3.MoveTowards(transform.position, endPos.position, UnityEngine.Time.deltaTime * speed);
            transform.LookAt(endPos.position);
            float dis = Vector3.Distance(endPos.position, this.transform.position);
            if (dis < 0.3)
            {
                changePos = false;
            }
        }
    }
}
