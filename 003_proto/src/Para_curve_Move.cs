/*
 * Flies the object to a target along a curved path. Init places and activates it, sets speed to
 * the start distance times π (distance 10 gives 31.4 units per second) and starts the Shoot
 * coroutine, which steers and moves once per frame.
 */
using UnityEngine;
using System.Collections;

public class Para_curve_Move : MonoBehaviour
{
    public Vector3 target_vec;
    float distanceToTarget;

    public float speed = 10f;
    bool move = true;

    public void Init(Vector3 From_vec ,Vector3 tar_vec)
    {
        transform.position = From_vec;
        gameObject.SetActive(true);
        target_vec = tar_vec;
        distanceToTarget = Vector3.Distance(transform.position, target_vec);
        speed = distanceToTarget * Mathf.PI;
        StartCoroutine(Shoot());
    }

    IEnumerator Shoot()
    {
        while (move)
        {
            transform.LookAt(target_vec);
            // angle falls from 45 at the start to 0 at the target. The clamp to 42 and the fixed
            // -10 pitch turn the heading away from the straight line.
            float angle = Mathf.Min(1, Vector3.Distance(transform.position, target_vec) / distanceToTarget) * 45f;
            transform.rotation = transform.rotation * Quaternion.Euler(-10, -Mathf.Clamp(-angle, -42f, 42f), 0);
            float currentDist = Vector3.Distance(transform.position, target_vec);
            if (currentDist < 0.1f) move = false;
            //将弹药向目标方向移动
            transform.Translate(Vector3.forward * Mathf.Min(speed * Time.deltaTime, currentDist));
            yield return null;
        }
    }
}
