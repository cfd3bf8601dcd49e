using System;
using System.Collections.Generic;

using UnityEngine;

using proto.new_message;

/// <summary>
/// 治疗信息.
/// </summary>
public class TroopHurtInfo
{
    /// <summary>
    /// 消耗.
    /// </summary>
    public int[] NeedRes = new int[5];

    /// <summary>
    /// 单位治疗消耗.
    /// </summary>
    private readonly float[] _preNeedRes = new float[5];

    /// <summary>
    /// The resource string.
    /// </summary>
    private readonly string[] _resString = new string[] { "food", "wood", "stone", "iron", "sliver" };

    /// <summary>
    /// Initializes a new instance of the <see cref="TroopHurtInfo"/> class.
    /// </summary>
    public TroopHurtInfo()
    {
    }

    /// <summary>
    /// Gets or sets the sel count.
    /// </summary>
    /// <value>The sel count.</value>
    public int SelCount { get; set; }

    /// <summary>
    /// 时间.
    /// </summary>
    public int NeedTime { get; set; }

    /// <summary>
    /// Gets the pre cost time.
    /// </summary>
    /// <value>The pre cost time.</value>
    public float PreNeedTime { get; private set; }

    /// <summary>
    /// Gets or sets the count.
    /// </summary>
    /// <value>The count.</value>
    public int Count { get; set; }

    /// <summary>
    /// Init the specified id.
    /// </summary>
    /// <returns><c>true</c>, if was initialized, <c>false</c> otherwise.</returns>
    /// <param name="id">Identifier.</param>
    public bool Init(int id)
    {
        bool rs = false;
        Dictionary<string, string> aline = ConfigMgr.Instance.getLine(id, "fight_arms");
        if (aline == null)
        {
            return rs;
        }

        // Per-unit healing time from the config. Throws if the column is missing or not numeric.
        PreNeedTime = float.Parse(aline["Treatmenttime"]);
        // The same config row is fetched a second time inside CalcPreNeedRes.
        rs = CalcPreNeedRes(id);
        return rs;
    }

    /// <summary>
    /// Calcs the pre need res.
    /// </summary>
    /// <returns><c>true</c>, if pre need res was calced, <c>false</c> otherwise.</returns>
    /// <param name="id">Identifier.</param>
    public bool CalcPreNeedRes(int id)
    {
        bool rs = false;
        Dictionary<string, string> aline = ConfigMgr.Instance.getLine(id, "fight_arms");
        if (aline == null)
        {
            return rs;
        }

        for (int i = 0; i < _resString.Length; i++)
        {
            // The per-unit cost is the base resource cost times the healing ratio. For example,
            // food 100 with treatmentneeds 0.3 gives 30 food per healed unit.
            _preNeedRes[i] = int.Parse(aline[_resString[i]]) * float.Parse(aline["treatmentneeds"]);
        }

        rs = true;
        return rs;
    }

    /// <summary>
    /// Gets the pre need res.
    /// </summary>
    /// <returns>The pre need res.</returns>
    /// <param name="index">Index.</param>
    public float GetPreNeedRes(int index)
    {
        // index must be in the range 0..4, otherwise this throws IndexOutOfRangeException.
        return _preNeedRes[index];
    }
}
