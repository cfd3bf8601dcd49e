/*
 * Animates a reward item with hand-rolled tweens driven from Update, then destroys it.
 * Larger_item_Effect schedules Smaller_item_Effect and Init_Reward_item through Invoke. Both the
 * scale and position tweens measure progress from the shared start time ts, and
 * Smaller_item_Effect resets ts so that shrink and move start together. Only x and y are
 * interpolated, so scale z stays at 1 and position z at 0.
 */
using UnityEngine;

//领取奖励的Item效果源
public class ReWardShowItem : MonoBehaviour
{
    private Vector3 cur_Scale = Vector3.one;
    private bool Tween_scale = false;
    private bool Tween_pos = false;

    private Vector3 min_scale;
    private Vector3 max_scale;

    private bool isLocal = true;
    private Vector3 pos_from = Vector3.zero;          // 位置
    private Vector3 pos_to;         // 位置
    private Vector3 cur_pos;        // 位置

    private float m_duration_S;    // 持续时间
    private float m_duration_P;    // 持续时间
    private float ts;         //Tween开始时间

    public  void Init(bool large = true)
    {
        // Zero scale matches the start value of the grow tween that Larger_item_Effect starts
        // next.
        if (large) this.transform.localScale = Vector3.zero;
        Larger_item_Effect(large);
        pos_from = new Vector3(0, 0, 0);
        // This overload always moves the item from the origin to 700 units below it, leaving
        // isLocal as it was.
        pos_to = new Vector3(0, -700, 0);
    }
    public void Init(Vector3 posFrom, Vector3 posTo, bool large = true, bool islocal = true)
    {
        if (large)
            this.transform.localScale = Vector3.zero;

        isLocal = islocal;
        Larger_item_Effect(large);
        pos_from = posFrom;
        pos_to = posTo;
    }

    private void Larger_item_Effect(bool large = true)
    {
        // Large timeline: grow from 0 to 1 over 0.4 s, hold, then at 1.4 s shrink from 1 to 0.6
        // over 0.3 s while moving over 0.4 s, and get destroyed at 1.8 s. Otherwise the shrink and
        // move start at 0.1 s and destruction comes at 0.6 s.
        if (large)
        {
            min_scale = Vector3.zero;
            max_scale = new Vector3(1, 1, 1);
            m_duration_S = 0.4f;
            ts = Time.time;
            Tween_scale = true;
            this.Invoke("Smaller_item_Effect", 1.4f);
            this.Invoke("Init_Reward_item", 1.8f);
        }
        else
        {
            this.Invoke("Smaller_item_Effect", 0.1f);
            this.Invoke("Init_Reward_item", 0.6f);
        }
    }

    private void Smaller_item_Effect()
    {
        min_scale = Vector3.one;
        max_scale = new Vector3(0.6f, 0.6f, 1);
        m_duration_S = 0.3f;
        m_duration_P = 0.4f;
        ts = Time.time;
        Tween_pos = true;
        Tween_scale = true;
    }

    private void Init_Reward_item()
    {
        Tween_pos = false;
        Tween_scale = false;
        UnityEngineExtends.DestroyObj(this.transform);
    }


    private void Update()
    {
        if (Tween_scale)
        {
            // Mathf.Lerp clamps its factor to 0..1. The tween stops on the first frame past its
            // duration, keeping whatever value the last frame inside it applied.
            if (Time.time - ts <= m_duration_S)
            {
                cur_Scale.x = Mathf.Lerp(min_scale.x, max_scale.x, (Time.time - ts) / m_duration_S);
                cur_Scale.y = Mathf.Lerp(min_scale.y, max_scale.y, (Time.time - ts) / m_duration_S);
                this.transform.localScale = cur_Scale;
            }
            else
            {
                Tween_scale = false;
            }
        }

        if (Tween_pos)
        {
            if (Time.time - ts <= m_duration_P)
            {
                cur_pos.x = Mathf.Lerp(pos_from.x, pos_to.x, (Time.time - ts) / m_duration_P);
                cur_pos.y = Mathf.Lerp(pos_from.y, pos_to.y, (Time.time - ts) / m_duration_P);
                if (isLocal)
                    this.transform.localPosition = cur_pos;
                else
                    this.transform.position = cur_pos;
            }
            else
            {
                Tween_pos = false;
            }
        }
    }
}
