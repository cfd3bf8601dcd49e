/*
 * Draws a march route as a two-point LineRenderer whose texture scrolls to show movement, and
 * colours it by whose march it is. StartWalk sets the endpoints, texture tiling and scroll speed
 * and turns on scrolling in Update. Setting isDes makes Update start a destroy 0.2 seconds later.
 * SetColors picks a WalkRoadColorType from the march's owner, league and target as seen from the
 * local player.
 */
using UnityEngine;
using System.Collections;

public class WalkRoad : MonoBehaviour
{
    /// <summary>
    /// Cached in Awake from this GameObject, so a LineRenderer must already be on it before
    /// StartWalk or SetColors runs.
    /// </summary>
    public LineRenderer line;

    /// <summary>
    /// Running texture offset; it only decreases, by Walkspeed per second.
    /// </summary>
    private float pointspeed;

    //后去当前的速度
    public float Walkspeed;

    //是否初始化
    private bool isInit;
    //是否删除
    public bool isDes;

    void Awake()
    {
        SetLine();
    }

    // Update is called once per frame
    void Update()
    {
        if (isInit)
        {
            walkroad();
        }
        // The line is destroyed 0.2 seconds after the flag is set.
        if (isDes)
        {
            StartCoroutine(rDestroy());
        }
    }



    /// <summary>
    /// 初始化行军路线
    /// </summary>
    /// <param name="_start"></param>
    /// <param name="_end"></param>
    /// <param name="_walkspeed"></param>
    public void StartWalk(Vector3 _start, Vector3 _end, float _walkspeed)
    {
        SetLineLength(_start, _end);
        // The speed is doubled, and zero or negative input falls back to 1 so the line still
        // moves.
        Walkspeed = _walkspeed * 2;
        if (Walkspeed <= 0)
            Walkspeed = 1;

        isDes = false;
        isInit = true;
    }

    void SetLine()
    {
        line = GetComponent<LineRenderer>();
    }

    void SetLineLength(Vector3 start, Vector3 end)
    {

        ////计算起点和终点之间的距离作为长度
        float length = Mathf.Sqrt((start.x - end.x) * (start.x - end.x) + (start.y - end.y) * (start.y - end.y) + (start.z - end.z) * (start.z - end.z));
        // The texture repeats once per 3 world units, so a 30-unit line gets a scale of 10 and the
        // stripes keep the same size at any length.
        Vector2 textureSize = new Vector2(length / 3, 1);
        //重设置路线贴图的缩放比例。
        line.material.SetTextureScale("_MainTex", textureSize);
        line.SetPosition(0, start);
        line.SetPosition(1, end);
    }

    void walkroad()
    {
        // A Lerp from p to p - Walkspeed by deltaTime equals p - Walkspeed * deltaTime while
        // deltaTime is at most 1. At speed 2 and 0.02 s per frame, the offset drops by 0.04.
        pointspeed = Mathf.Lerp(pointspeed, pointspeed - Walkspeed, Time.deltaTime);

        Vector2 offset = new Vector2(pointspeed, 0);

        line.material.SetTextureOffset("_MainTex", offset);
    }

    IEnumerator rDestroy()
    {
        yield return new WaitForSeconds(0.2f);

        UnityEngineExtends.DestroyObj(this.transform);

    }
    public void SetColors(marchinfo march, bool isgo)
    {
        WalkRoadColorType result;
        // The player's own marches are always Self. With a league (SelfLeagueID not 0), a
        // same-league march is Ally, and a going march aimed at the player's league is BeAttacked.
        // Without a league, a going march aimed at the player is BeAttacked. Returning marches
        // (isgo false) and every other case are Other.
        if (march.UserID == DataMgr.Instance.UserData.UserId)
        {
            Log.D("自己行军队列");
            result = WalkRoadColorType.Self;
        }
        else
        {
            if (DataMgr.Instance.LeagueData.SelfLeagueID != 0)
            {
                if (march.league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
                {
                    Log.D("盟友行军队列");
                    result = WalkRoadColorType.Ally;
                }
                else
                {

                    if (isgo == false)
                    {
                        Log.D("别人的回城队列");
                        result = WalkRoadColorType.Other;
                    }
                    else
                    {
                        if (march.target_league_id == DataMgr.Instance.LeagueData.SelfLeagueID)
                        {
                            Log.D("自己联盟的人被攻击");
                            result = WalkRoadColorType.BeAttacked;
                        }
                        else
                        {
                            Log.D("其他情况的行军队列");
                            result = WalkRoadColorType.Other;
                        }

                    }

                }
            }
            else
            {
                if (isgo == false)
                {
                    Log.D("回城队列");
                    result = WalkRoadColorType.Other;
                }
                else
                {
                    if (march.target_userid == DataMgr.Instance.UserData.UserId)
                    {
                        Log.D("被攻击的是自己");
                        result = WalkRoadColorType.BeAttacked;
                    }
                    else
                    {
                        Log.D("其他情况的行军队列");
                        result = WalkRoadColorType.Other;
                    }

                }


            }

        }
        Log.D("行军线的颜色类型为:{0}", result);
        // Each type uses one colour for both ends of the line: green, blue, red or white.
        switch (result)
        {
            case WalkRoadColorType.Self:
                line.SetColors(new Color(0, 255 / 255.0f, 54 / 255.0f), new Color(0, 255 / 255.0f, 54 / 255.0f));
                break;
            case WalkRoadColorType.Ally:
                line.SetColors(new Color(51 / 255.0f, 153 / 255.0f, 255 / 255.0f), new Color(51 / 255.0f, 153 / 255.0f, 255 / 255.0f));
                break;
            case WalkRoadColorType.BeAttacked:
                line.SetColors(new Color(1, 18 / 255.0f, 18 / 255.0f), new Color(1, 18 / 255.0f, 18 / 255.0f));
                break;
            case WalkRoadColorType.Other:
                line.SetColors(Color.white, Color.white);
                break;
            default:
                break;

        }

    }
}
