using UnityEngine;

using proto.new_message;

/// <summary>
/// 用户兵种数据.
/// </summary>
public class UserTroopInfo
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UserTroopInfo"/> class.
    /// </summary>
    public UserTroopInfo()
    {
        ID = 0;
        AllNum = 0;
        NormNum = 0;
        HurtNum = 0;
        // HurtInfo is created up front so SetId can load the healing config right away.
        HurtInfo = new TroopHurtInfo();
    }

    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public int ID { get; private set; }

    /// <summary>
    /// 全部数量.
    /// </summary>
    public int AllNum { get; set; }

    /// <summary>
    /// The norm number.
    /// </summary>
    public int NormNum { get; set; }

    /// <summary>
    /// Gets or sets the hurt number.
    /// </summary>
    /// <value>The hurt number.</value>
    public int HurtNum { get; set; }

    /// <summary>
    /// Gets or sets the slider value.
    /// </summary>
    /// <value>The slider value.</value>
    public float SliderValue { get; set; }

    /// <summary>
    /// Gets or sets the hurt info.
    /// </summary>
    /// <value>The hurt info.</value>
    public TroopHurtInfo HurtInfo { get; set; }

    /// <summary>
    /// Sets the identifier.
    /// </summary>
    /// <returns><c>true</c>, if ID was set, <c>false</c> otherwise.</returns>
    /// <param name="id">Identifier.</param>
    public bool SetId(int id)
    {
        // ID is stored before the config load, so it stays set even when SetId returns false.
        ID = id;
        if (HurtInfo == null)
        {
            return false;
        }

        // Returns false when the "fight_arms" row for this id is missing, which leaves the
        // per-unit time and costs at zero.
        return HurtInfo.Init(id);
    }

    /// <summary>
    /// Converts to hurt info.
    /// </summary>
    /// <returns>The hurt info.</returns>
    public HurtInfo ToHurtInfo()
    {
        HurtInfo info = new HurtInfo();
        info.army_id = ID;
        // The message carries the count chosen for healing (SelCount), not HurtNum.
        info.count = HurtInfo.SelCount;
        return info;
    }
}
