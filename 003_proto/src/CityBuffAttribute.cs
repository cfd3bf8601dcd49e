/*
 * Holds city-wide buff values and converts the raw integers passed to UpdataValue into the forms
 * the game reads. Most values are scaled by 0.0001 and stored as a plain fraction, as 1 plus the
 * fraction, or as 1 minus it, while a few fields keep the raw int or long. UpdataArmyLower keeps
 * per-key fractions in CreatAmryLower.
 */
using System.Collections.Generic;

public class CityBuffAttribute
{
    public int army_train_scale { get; set; }

    public long army_train { get; set; }

    public int trap_build_scale { get; set; }

    public long trap_build { get; set; }

    public int Special_Success_Rati { get; set; }

    public int Monster_Energy_Down { get; set; }

    public float Hero_Energy_Down { get; set; }

    public float Tribe_Energy_Down { get; set; }

    /// <summary>
    /// 额外带兵&资源
    /// </summary>
    public float Weright_Added { get; set; }

    /// <summary>
    /// 雇佣兵花费
    /// </summary>
    public float Hire_Tribe_Cost_Down { get; set; }

    public float Relic_Attr_Add { get; set; }
    public float Relic_Attr_Gold_Add { get; set; }
    public float Relic_Attr_People_Add { get; set; }
	/// <summary>
	/// Keyed by a caller-supplied string; each entry holds value * 0.0001 as written by
	/// UpdataArmyLower.
	/// </summary>
	public Dictionary<string, float> CreatAmryLower = new Dictionary<string, float>();

    public float AmryLowe { get; set; }

    public float TrapLowe { get; set; }

    /// <summary>
    /// Routes one attribute by attId to exactly one field; an attId with no case leaves every field
    /// unchanged. valueAdd is read only for SolidarySoldierSpeed and SolidarityTrapSpeed, and every
    /// other case reads value.
    /// </summary>
    public void UpdataValue(int attId, int value, long valueAdd)
    {
        switch (attId)
        {
            case (int)UnitType.SoldierTrainSpeed:
                army_train_scale = value;
                break;
            case (int)UnitType.BuildTrapSpeed:
                trap_build_scale = value;
                break;
            case (int)UnitType.SpecialSuccessRate:
                Special_Success_Rati = value;
                break;
            case (int)UnitType.MonsterEnengyDown:
                Monster_Energy_Down = value;
                break;
            case (int)UnitType.WeightAdded:
                // Multiplier form: value 2500 gives 1 + 0.25 = 1.25, and value 0 gives 1.
                Weright_Added = 1 + (value * 0.0001f);
                break;
            case (int)UnitType.SolidarySoldierSpeed:
                army_train = valueAdd;
                break;
            case (int)UnitType.SolidarityTrapSpeed:
                trap_build = valueAdd;
                break;
            case (int)UnitType.HeroEnengyDown:
                Hero_Energy_Down = value * 0.0001f;
                break;
            case (int)UnitType.TribeEnengyDown:
                Tribe_Energy_Down = value * 0.0001f;
                break;
            case (int)UnitType.HireTribeCostLower:
                // Reduction form: value 2000 gives 1 - 0.2 = 0.8, and values above 10000 make it
                // negative.
                Hire_Tribe_Cost_Down = 1f - (value * 0.0001f);
                break;
            case (int)UnitType.RelicEffectAdd:
                Relic_Attr_Add = 1 + (value * 0.0001f);
                break;
            case (int)UnitType.RelicGoldEffectAdd:
                Relic_Attr_Gold_Add = 1 + (value * 0.0001f);
                break;
            case (int)UnitType.RelicResourceEffectAdd:
                Relic_Attr_People_Add = 1 + (value * 0.0001f);
                break;
            case (int)UnitType.SolidarySoldierLower:
                // Plain fraction: value 300 stores 0.03.
                AmryLowe = value * 0.0001f;
                break;
            case (int)UnitType.SoldierTrapWeightAdd:
                TrapLowe = value * 0.0001f;
                break;
        }
    }

    /// <summary>
    /// Overwrites any earlier entry for key; value 500 stores 0.05.
    /// </summary>
    public void UpdataArmyLower(string key, int value)
    {
        CreatAmryLower[key] = value * 0.0001f;
    }
}
