/*
 * Holds one magic card's stats and state, and orders cards for sorting so that cards not cooling
 * down come before cooling ones. Within each group CompareTo falls back through a fixed chain of
 * fields and ends at id.
 */
using System;
using UnityEngine;

public class MagicCard : IComparable<MagicCard>
{
    public int id;
    public int level;
    public int consumption;
    public int rarity;
    public int tower_level;
    public int item;
    public int Stars;
    public int wait_time;
    public int keep_time;
    public string Arrtibute = "0";
    int _cardState = 1;  //1 正常可选 2 可升级 0 冷却中
    public int rarity_consumption;
    public int Level_itemCount;
    public int exp;
    public bool isTowerLevel_R;
    public bool isCanPlay;

    public Magic_play_type magicplay_Type;

    public Transform go;

    public int MagicType;

    public int card_State
    {
        get
        {
            return _cardState;
        }
        set
        {
            // Every state change is logged under the magic tag.
            Log.DTag("magic", "cardState:{0}", value);
            _cardState = value;
        }
    }

    /// <summary>
    /// Looks up this id's description key in the magic skill table, then translates it.
    /// </summary>
    public string Desc { get { return I18N.T(FGetTableValue.Get_magic_skill_Str(id, "key_description"));} }
	/// <summary>
	/// 数字越小越靠前
	/// </summary>
	/// <param name="other"></param>
	/// <returns></returns>
	public int CompareTo(MagicCard other)
	{
		// A null other sorts after this card.
		if (other == null)
		{
			return -1;
		}

		// When both cards are cooling: higher Level_itemCount comes first, then higher
		// rarity_consumption, then lower id.
		if (card_State == 0 && other.card_State == 0) //都在冷却
		{
            if (Level_itemCount > other.Level_itemCount)
                return -1;
            if (Level_itemCount < other.Level_itemCount)
                return 1;

            if (rarity_consumption > other.rarity_consumption)
                return -1;
            if (rarity_consumption < other.rarity_consumption)
                return 1;

            if (id < other.id)
                return -1;
            return 1;
		}
		// States 1 and 2 are treated alike here; only 0 versus nonzero matters.
		if (card_State > 0 && other.card_State == 0) //一个冷却,一个可用
		{
			return -1;
		}
		if (card_State == 0 && other.card_State > 0) //一个冷却,一个可用
		{
			return 1;
		}

        // When both cards are available: higher rarity_consumption comes first, then lower id;
        // e.g. equal rarity_consumption with ids 3 and 7 puts id 3 first.
        if (rarity_consumption > other.rarity_consumption)
            return -1;
        if (rarity_consumption < other.rarity_consumption)
            return 1;

		if(id < other.id)
			return -1;
		return 1;
	}
}
