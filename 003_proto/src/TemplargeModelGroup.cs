/*
 * Builds three rows of AloneModel units from prefabs when the object wakes and gives each unit a
 * fight position from the matching attack-position list. During a guide drama it also places a
 * single fire effect at AttackTarget when a march attack starts. All unit setup happens in Awake.
 * The group listens to the static MarchStartAttack event from Awake until OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TemplargeModelGroup : MonoBehaviour
{
    /// <summary>
    /// 小怪攻击目标
    /// </summary>
    public List<Transform> m_modlePos_a, m_modlePos_b, m_modlePos_c, near_attackPos, middle_attackPos, far_attackPos;
    /// <summary>
    /// 小怪被攻击目标
    /// </summary>
    public Vector3 AttackTarget;
    /// <summary>
    /// 攻击目标的行军信息
    /// </summary>
    public marchinfo my_minfo;
    /// <summary>
    /// Holds one prefab per row: index 0 for row a, 1 for row b and 2 for row c. All three entries
    /// must exist whenever every row has slots.
    /// </summary>
    public List<GameObject> aloneModelGroup = new List<GameObject>();

    private void Awake()
    {
        EventSysteam.MarchStartAttack += MarchStartAttackFunc;

        // Range with ints excludes the upper bound, so assTime is 4–9 and assSpeed is 0.4–0.9. One
        // value is shared by every row b and row c unit in this group, and row a units get no
        // SetAttackSpeed call.
        int assTime = UnityEngine.Random.Range(4, 10);
        float assSpeed = assTime / 10.0f;

        Transform nt;
        for (int i = 0; i < m_modlePos_a.Count; i++)
        {
            nt = aloneModelGroup[0].transform.InstantiateObj();
            nt.transform.parent = m_modlePos_a[i].transform;
            nt.transform.localPosition = Vector3.zero;
            nt.transform.localRotation = new Quaternion();
            nt.transform.localScale = Vector3.one;

            // Slot i reads entry i, so near_attackPos needs at least as many entries as
            // m_modlePos_a. The same holds for middle_attackPos with row b and far_attackPos with
            // row c.
            nt.GetComponent<AloneModel>().MyFightPos = near_attackPos[i];
            nt.GetComponent<AloneModel>().PosIndex = i;
        }

        for (int i = 0; i < m_modlePos_b.Count; i++)
        {
            nt = aloneModelGroup[1].transform.InstantiateObj();
            nt.transform.parent = m_modlePos_b[i].transform;
            nt.transform.localPosition = Vector3.zero;
            nt.transform.localRotation = new Quaternion();
            nt.transform.localScale = Vector3.one;

            AloneModel testModel1 = nt.GetComponent<AloneModel>();
            testModel1.MyFightPos = middle_attackPos[i];
            testModel1.PosIndex = i;
            testModel1.SetAttackSpeed(assSpeed);
        }

        for (int i = 0; i < m_modlePos_c.Count; i++)
        {
            nt = aloneModelGroup[2].transform.InstantiateObj();
            nt.transform.parent = m_modlePos_c[i].transform;
            nt.transform.localPosition = Vector3.zero;
            nt.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
            nt.transform.localRotation = new Quaternion();

            AloneModel testModel1 = nt.GetComponent<AloneModel>();
            testModel1.MyFightPos = far_attackPos[i];
            testModel1.PosIndex = i;
            testModel1.SetAttackSpeed(assSpeed);
        }
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnDestroy()
    {
        // Without this the static event would keep a reference to this group and call into it
        // after the group is destroyed.
        EventSysteam.MarchStartAttack -= MarchStartAttackFunc;
    }

    /// <summary>
    /// The march info is not used. An effect is made only while one of the two guide flags is set.
    /// </summary>
    private void MarchStartAttackFunc(marchinfo minfo)
    {
        if (GuideDramaAmendMgr.IsGuideDAing || GuideDramaMgr.IsGuideDramaing)
        {
            CreatAmendEffectInDrama();
        }
    }

    private void CreatAmendEffectInDrama()
    {
        ///如果包含攻击某目标的特效，就不重复创建了 -- 生新生成怪物创建特效
        if (!GuideDramaAmendMgr.Instance.FireEffGroup.ContainsKey(AttackTarget))
        {
            GameObject effGameObj = UnityEngine.Object.Instantiate(Resources.Load(MarchMgr.Instance.EffectPath + MarchMgr.Instance.EffectName_a)) as GameObject;

            //运动戏添加火特效
            Transform target = effGameObj.transform;
            // The effect gets no parent, so this local position is also its world position.
            target.localPosition = AttackTarget;
            target.localScale = Vector3.one;
            target.localRotation = new Quaternion();
            target.SetMaterialRenderQueue(4500);
            GuideDramaAmendMgr.Instance.FireEffGroup.Add(AttackTarget, target);
        }
    }
}
