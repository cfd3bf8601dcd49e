/*
 * Caches one ILandBuild per land id per castle, keyed first by DataMgr.CCastleGuid and then by
 * land id. CreateLandBuild returns the cached object when one exists and otherwise creates one by
 * building type. DestroyLandBuild disposes and removes an entry, but only within the current
 * castle.
 */
using System.Collections.Generic;

public class LandBuildFactory
{
    /// <summary>
    /// The cache is static, so entries for other castles stay in it when the current castle
    /// changes.
    /// </summary>
    static readonly Dictionary<int, Dictionary<int, ILandBuild>> Dic = new Dictionary<int, Dictionary<int, ILandBuild>>();
    public static ILandBuild CreateLandBuild(int landid, BuildingType bType)
    {
        var curCastleGuid = DataMgr.CCastleGuid;

        if (!Dic.ContainsKey(curCastleGuid))
        {
            Dic[curCastleGuid] = new Dictionary<int, ILandBuild>();
        }

        // bType is consulted only on first creation. For example, a later call for the same land
        // with btype_barracks still returns the LandBuildCommon created earlier.
        if (!Dic[curCastleGuid].ContainsKey(landid))
        {
            switch(bType)
            {
                case BuildingType.btype_institute:
                    {   
                        Dic[curCastleGuid][landid] = new LandBuildTechnology(landid);     
                    }
                    break;
                case BuildingType.btype_barracks:
                    {
                        Dic[curCastleGuid][landid] = new LandBuildTroop(landid);
                    }
                    break;
                case BuildingType.btype_armory:
                    {
                        Dic[curCastleGuid][landid] = new LandBuildTrap(landid);
                    }
                    break;
                case BuildingType.btype_none:
                    { 
                        Dic[curCastleGuid][landid] = new LandBuildUnLockLand(landid);
                    }
                    break;
                case BuildingType.btype_hospital:
                    {
                        Dic[curCastleGuid][landid] = new LandBuildRecoverTroop(landid);
                    }
                    break;
                case BuildingType.btype_wall:
                    {
                        Dic[curCastleGuid][landid] = new LandBuildRecoverTrap(landid);
                    }
                    break;
                case BuildingType.btype_sign:
                    {
                        Dic[curCastleGuid][landid] = new LandBuildSign(landid);
                    }
                    break;
                case BuildingType.btype_core:
                    {
                        Dic[curCastleGuid][landid] = new LandBuildCore(landid);
                    }
                    break;
                // Any building type not listed above gets LandBuildCommon.
                default:
                    {
                        Dic[curCastleGuid][landid] = new LandBuildCommon(landid);
                    }
                    break;
            }
        }

        return Dic[curCastleGuid][landid];
    }

    public static void DestroyLandBuild(int landid)
    {
        var curCastleGuid = DataMgr.CCastleGuid;

        // An unknown castle or land id makes this a no-op.
        if (!Dic.ContainsKey(curCastleGuid))
        {
            return;
        }

        if(Dic[curCastleGuid].ContainsKey(landid)){
            // The entry is disposed before it is removed, so its OnDispose cleanup runs while the
            // cache still holds it.
            Dic[curCastleGuid][landid].Dispose();
            Dic[curCastleGuid].Remove(landid);
        }
    }
}
