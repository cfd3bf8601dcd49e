/*
 * Draws a march road widget from start to target and moves the troop object along it. SetRoadPath
 * places both ends, stretches and rotates the road and derives Speed, so it has to run before
 * StartMove. StartMove then runs a coroutine that once a second tweens the troop up to Speed units
 * toward target until it arrives. BackWards turns the road around at the troop's current spot.
 */
using UnityEngine;

using System.Collections;
using DG.Tweening;
public class marchRoad : MonoBehaviour
{
    public GameObject start;
    public GameObject target;
    public GameObject road;
    public GameObject troop;
    public int marchID;
    public float Speed;
    float Anger;
    bool Ismoving = false;
    int Seconds;
    int PassSed = 0;

    private void PathView()
    {
        //自动回转
        start.transform.LookAt(target.transform, Vector3.right);
        Anger = CalculateAngle(start.transform, target.transform);
        road.transform.localRotation = Quaternion.Euler(0, 0, Anger);
        road.GetComponent<UIWidget>().width = (int)Vector3.Distance(start.transform.localPosition, target.transform.localPosition);
    }

    public void SetRoadPath(Vector3 fromPos, Vector3 toPos, int seconds,int marchID)
    {
        this.marchID = marchID;
        //设置军队预制的行军路线
        start.transform.localPosition = fromPos;
        target.transform.localPosition = toPos;
        Seconds = seconds;
        //调整y轴翻转
        Anger = CalculateAngle(start.transform, target.transform);
        road.transform.localPosition = start.transform.localPosition;
        road.transform.localRotation = Quaternion.Euler(0, 0, Anger);
        road.GetComponent<UIWidget>().width = (int)Vector3.Distance(start.transform.localPosition, target.transform.localPosition);
        // Speed is road length per second, so a 300 unit road and 60 seconds give 5 units per
        // step. The width is the distance truncated to an int.
        Speed = road.GetComponent<UIWidget>().width / (float)Seconds;

        troop.transform.localPosition = start.transform.localPosition;

    }

    public void StartMove()
    {
        Ismoving = true;
        PassSed = 0;
        StartCoroutine(TroopMove());
    }

    //掉头离开
    public void BackWards()
    {
        // Speed is not recalculated here, so the troop heads back at the outbound rate.
        target.transform.localPosition = start.transform.localPosition;
        start.transform.localPosition = troop.transform.localPosition;
        //调整y轴翻转
        Anger = CalculateAngle(start.transform, target.transform);
        road.transform.localPosition = start.transform.localPosition;
        road.transform.localRotation = Quaternion.Euler(0, 0, Anger);
        road.GetComponent<UIWidget>().width = (int)Vector3.Distance(start.transform.localPosition, target.transform.localPosition);
        troop.transform.localPosition = start.transform.localPosition;
        
        
    }

    IEnumerator TroopMove()
    {
        while (Ismoving)
        {
            PassSed = PassSed + 1;
            DOTween.To(
             () => troop.transform.localPosition,
             x => troop.transform.localPosition = x,
                 Vector3.MoveTowards(troop.transform.localPosition, target.transform.localPosition, Speed),
             1
             ).SetEase(Ease.Linear);

            // Vector3 == is Unity's approximate equality. The check sees the position before this
            // step's tween has moved it, so arrival is noticed on the step after the troop reaches
            // target.
            if (troop.transform.localPosition == target.transform.localPosition)
            {
                Arrive();
            }
            yield return new WaitForSeconds(1);
        }

    }

    //计算两个transform的角度
    float CalculateAngle(Transform start, Transform target)
    {
        float angle = 0;
        start.transform.LookAt(target.transform,Vector3.right);
        Vector3 startPos = start.transform.localPosition;
        // When target lies to the right, the road angle is the negated X euler angle after LookAt;
        // otherwise it is -(180 minus that angle). An X of 30 therefore gives -30 or -150.
        if (startPos.x < target.transform.localPosition.x)
        {
            Quaternion localRotation = start.transform.localRotation;
            Vector3 localAngle = localRotation.eulerAngles;
            angle = -localAngle.x;
        }
         else
        angle = -(180 - start.transform.localRotation.eulerAngles.x);

        return angle;
    }

    //到达目的地后停止移动
    void Arrive()
    {
        Ismoving = false;
    }
}
