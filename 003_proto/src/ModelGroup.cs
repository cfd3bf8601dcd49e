using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Army models of a march (the ModelGroupIsGo / ModelGroupIsBack prefabs). Init puts one model per
/// army of the march on the prefab's model slots, front to back, in the march colour; when its march
/// starts attacking, the models go to their attack slots and a fire is lit at AttackTarget.
/// </summary>
public class ModelGroup : ModelBase
{
    /// <summary>
    /// 一个兵种模型
    /// </summary>
    public class AloneModelItem
    {
        public Army_Info Army;
        public GameObject Model;
    }

    /// <summary>
    /// 兵种模型预设: an army of kind n (fight_arms type / 100) uses armyModels[n - 1]
    /// </summary>
    public List<GameObject> armyModels = new List<GameObject>();
    /// <summary>
    /// 模型位置 and the matching attack positions
    /// </summary>
    public List<Transform> m_modlePos = new List<Transform>(), m_attackPos = new List<Transform>();
    /// <summary>
    /// 攻击目标
    /// </summary>
    public Vector3 AttackTarget;
    public int ColliderMark;
    public List<AloneModelItem> aloneModelGroup = new List<AloneModelItem>();

    private void Awake()
    {
        EventSysteam.MarchStartAttack += MarchStartAttackFunc;
    }

    public void OnDestroy()
    {
        EventSysteam.MarchStartAttack -= MarchStartAttackFunc;
    }

    public void Init(marchinfo minfo, List<Army_Info> alist)
    {
        CurrentMarchInfo = minfo;
        List<Material> colors = MarchMgr.Instance.MaterialColorGroup;
        Material color = minfo.march_color >= 0 && minfo.march_color < colors.Count ? colors[minfo.march_color] : null;
        for (int i = 0; alist != null && i < alist.Count && aloneModelGroup.Count < m_modlePos.Count && aloneModelGroup.Count < m_attackPos.Count; i++)
        {
            int kind = int.Parse(ConfigMgr.Instance.getValue(alist[i].AID, "type", "fight_arms")) / 100;
            if (kind < 1 || kind > armyModels.Count)
            {
                Log.ETag("march", "no march model for army {0}", alist[i].AID);
                continue;
            }
            int slot = aloneModelGroup.Count;
            Transform nt = armyModels[kind - 1].transform.InstantiateObj();
            nt.parent = m_modlePos[slot];
            nt.localPosition = Vector3.zero;
            nt.localRotation = new Quaternion();
            nt.localScale = Vector3.one;

            AloneModel model = nt.GetComponent<AloneModel>();
            model.marchID = minfo.marchID;
            model.PosIndex = slot;
            model.MyFightPos = m_attackPos[slot];
            if (color != null)
            {
                foreach (Renderer r in model.my_model.GetComponentsInChildren<Renderer>())
                    r.sharedMaterial = color;
            }
            aloneModelGroup.Add(new AloneModelItem { Army = alist[i], Model = nt.gameObject });
        }
    }

    private void MarchStartAttackFunc(marchinfo minfo)
    {
        if (CurrentMarchInfo == null || minfo.marchID != CurrentMarchInfo.marchID || aloneModelGroup.Count == 0)
            return;
        MarchMgr mgr = MarchMgr.Instance;
        if (GuideDramaMgr.IsGuideDramaing)
        {
            // 剧情: the drama clears its fires when it ends
            if (!GuideDramaMgr.Instance.FireEffGroup.ContainsKey(AttackTarget))
                GuideDramaMgr.Instance.FireEffGroup.Add(AttackTarget, CreateEffect(mgr.EffectName_a));
            return;
        }
        if (!mgr.PosByShowEff.ContainsKey(AttackTarget))
            mgr.PosByShowEff.Add(AttackTarget, new List<Transform>());
        mgr.PosByShowEff[AttackTarget].Add(CreateEffect(mgr.EffectName_a));
        mgr.PosByShowEff[AttackTarget].Add(CreateEffect(mgr.EffectName_b));
        EventSysteam.RaiseDestroyEffOnTarget(AttackTarget);
    }

    private Transform CreateEffect(string effectName)
    {
        GameObject effGameObj = Object.Instantiate(Resources.Load(MarchMgr.Instance.EffectPath + effectName)) as GameObject;
        Transform target = effGameObj.transform;
        target.localPosition = AttackTarget;
        target.localScale = Vector3.one;
        target.localRotation = new Quaternion();
        target.SetMaterialRenderQueue(4500);
        return target;
    }
}
