/*
 * Drives one monster's Animator through the integer parameter m_state (0 wait, 1 attack, 2 dead)
 * and turns its particle effects on and off. Init_star must be called first to set the table id,
 * resting angle and Animator. Update_Monster_State switches the state: on attack it turns the
 * monster toward the target and schedules set_Wait 8 seconds later, and on death it schedules
 * Destory_Go 2 seconds later. Effect GameObjects are found lazily from the boss table and cached
 * in one list per state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Monster_Control : MonoBehaviour
{

    private Animator m_animator;
    private int x;
    private int y;
    private float m_pre_angle;
    private int m_id;

    private List<GameObject> m_Attack_E = new List<GameObject>();
    private List<GameObject> m_Wait_E = new List<GameObject>();

    /// <summary>
    /// 初始化 配置表id
    /// </summary>
    /// <param name="_id"></param>
    public void Init_star(int _id, float _angle)
    {
        // m_pre_angle is the resting yaw that set_Wait restores after an attack.
        m_id = _id;
        m_pre_angle = _angle;
        m_animator = GetComponent<Animator>();
    }

    /// <summary>
    /// 加载怪物客户端动画修改
    /// </summary>
    /// <param name="src"></param>
    /// <param name="target"></param>
    public void Update_Monster_State(string state,Vctor2 src,Vctor2 target)
    {
        // The rounded source coordinates are kept so that Destory_Go can later refresh that land
        // tile.
        x = Mathf.RoundToInt(src.x);
        y = Mathf.RoundToInt(src.y);
        Vector2 _direc = target.ToVec() - src.ToVec();
        if (m_animator != null)
        {
            switch (state)
            {
                case "Wait":
                    m_animator.SetInteger("m_state", 0);
                    break;
                case "Attack":
                    //播放攻击帧动画
                    m_animator.SetInteger("m_state", 1);
                    transform.localRotation = Quaternion.LookRotation(new Vector3(_direc.x, 0, _direc.y)); 
                    // Cancelling first makes a repeated attack restart the 8-second timer instead
                    // of stacking several returns to waiting.
                    CancelInvoke("set_Wait");
                    Invoke("set_Wait", 8f);

                    break;
                case "Dead":
                    m_animator.SetInteger("m_state", 2);
                    Invoke("Destory_Go", 2f);
                    break;
                default:
                    Log.ETag("kingdom", "未知的怪物状态:{0}", state);
                    break;
            }
        }
        else
        {
            Log.ETag("kingdom", "怪物身上没有绑定动画控制器");
        }
    }

    void Destory_Go()
    {
        // The tile is refreshed only if the scene still has it; the monster is destroyed either
        // way.
        var pos = new Vctor2(x, y);
        //判断地块是否存在
        if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(pos))
        {
            KindomSceneMgr.Instance.m_Kland_Dic[pos].Reflesh_Res();

        }
        UnityEngineExtends.DestroyObj(transform);
    }
    void set_Wait()
    {
        transform.localRotation = Quaternion.Euler(0, m_pre_angle, 0);
        m_animator.SetInteger("m_state", 0);
    }
    void Play_Attack_Effect()
    {
        Set_List_state("attack", m_Attack_E, true);
    }
    void Stop_Attack_Effect()
    {
        Set_List_state("attack", m_Attack_E, false);

    }
    void Play_Die_Effect()
    {
        Set_List_state("wait", m_Wait_E, false);
    }


    /// <summary>
    /// 设置当前状态的粒子
    /// </summary>
    /// <param name="_key"></param>
    /// <param name="_list"></param>
    void Set_List_state(string _key, List<GameObject> _list, bool _state)
    {
        // Effects are looked up only while the list is empty; if the table yields none, the lookup
        // repeats on every call.
        if (_list.Count == 0)
        {
            Get_Effect_ByState(_key, _list);

        }
        for (int i = 0; i < _list.Count; i++)
        {

            _list[i].SetActive(_state);
        }

    }
    /// <summary>
    /// 取粒子列表
    /// </summary>
    /// <param name="_key"></param>
    /// <param name="_list"></param>
    void Get_Effect_ByState(string _key, List<GameObject> _list)
    {
        string _text = FGetTableValue.Get_Boss_Content(m_id, _key);

        // The table text is NA, a single child name, or names joined by '|'. For example,
        // 'fx_a|fx_b' adds two children, while a single name fills only slot 0, so the loop stops
        // at the null slot 1.
        string[] _lists = new string[4];
        if (_text == "NA")
        {
            return;
        }
        if (_text.Contains("|"))
        {
            _lists = _text.Split('|');
        }
        else
        {
            _lists[0] = _text;
        }
        for (int i = 0; i < _lists.Length; i++)
        {
            // The first null or empty entry ends the lookup, so in 'a||b' the name b is never
            // added.
            if (_lists[i] == null || _lists[i] == string.Empty)
            {
                return;
            }

            _list.Add(transform.FindChild(_lists[i]).gameObject);
        }


    }
}
