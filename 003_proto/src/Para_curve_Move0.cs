/*
 * Runs the same curved flight as Para_curve_Move. Init sets move back to true, so the object can
 * be launched again after an earlier flight has ended, and LookAt uses world right as its up hint.
 */
using UnityEngine;
using System.Collections;

public class Para_curve_Move0 : MonoBehaviour
{
    public Vector3 target_vec;
    float distanceToTarget;

    public float speed = 10f;
    bool move = true;

    public void Init(Vector3 From_vec ,Vector3 tar_vec)
    {
        move = true;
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
            // With Vector3.right as up, the local yaw and pitch offsets below bend the path in a
            // different plane than they would with world up.
            transform.LookAt(target_vec, Vector3.right);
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
