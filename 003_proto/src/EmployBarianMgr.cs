/*
 * Computes the hire cost of each resource for one army id from the "fight_arms" config table,
 * scaled by the current castle's Hire_Tribe_Cost_Down buff, and sends the hire to the server. The
 * scene instance registers itself as the static Instance in Awake. GNeedItem rows read
 * Sub_NeedResNum and record in IsResNeedAchieveGroup whether each cost is covered.
 * RequestEmpolyBarian sends the tile stored by OnChangeGetBarianInfo as a type 24 march, and the
 * response's error code is raised through EventSysteam whether the hire succeeded or failed.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class EmployBarianMgr : MonoBehaviour
{
	public enum NeedResyType
	{
		None,
		food,
		wood,
		stone,
		iron,
		sliver,
	}
	
	private static EmployBarianMgr Inst;
	public int left_hire ;
	public int hire_count ;
	public long  City_LeftCAP;
	public long  City_MaxCAP;
	/// <summary>
	/// After CreatResItmeByArmyID this holds at most one entry, whose value is the Sub_NeedResNum
	/// dictionary object itself, so clearing one empties the other's contents.
	/// </summary>
	public Dictionary<int, Dictionary<NeedResyType, long>> NeedResNum = new Dictionary<int, Dictionary<NeedResyType, long>>();
	
	public Dictionary<NeedResyType, long> Sub_NeedResNum = new Dictionary<NeedResyType, long>();
	/// <summary>
	/// Keys 1 to 5 equal the NeedResyType values food to sliver; only resources with a nonzero cost
	/// get a key, and each starts false.
	/// </summary>
	public Dictionary<int, bool> IsResNeedAchieveGroup = new Dictionary<int, bool>();
	public static EmployBarianMgr Instance { get { return Inst; } }
	
	public Vctor2 CurrentTouchPot;
	public int selectNum;
	
	
	void Awake()
	{
		Inst = this;
	}
	
	public void CreatResItmeByArmyID(int ArmyID)
	{
		Sub_NeedResNum.Clear();
		NeedResNum.Clear();
		IsResNeedAchieveGroup.Clear();
		var table = ConfigMgr.Instance.getTable("fight_arms");
		UserCastleInfo userInfo = DataMgr.CurCastleInfo;
		if(table.ContainsKey(""+ArmyID))
		{
			// The cast truncates toward zero: a table cost of 333 with a multiplier of 0.9 gives
			// about 299.7 and stores 299. Costs that end up 0 are left out below.
			long food = (long)(float.Parse(table[""+ArmyID]["food"])*userInfo.BuffAttri.Hire_Tribe_Cost_Down);
			long wood = (long)(float.Parse(table[""+ArmyID]["wood"])*userInfo.BuffAttri.Hire_Tribe_Cost_Down);
			long stone = (long)(float.Parse(table[""+ArmyID]["stone"])*userInfo.BuffAttri.Hire_Tribe_Cost_Down);
			long iron = (long)(float.Parse(table[""+ArmyID]["iron"])*userInfo.BuffAttri.Hire_Tribe_Cost_Down);
			long sliver = (long)(float.Parse(table[""+ArmyID]["sliver"])*userInfo.BuffAttri.Hire_Tribe_Cost_Down);
			if(food != 0)
			{
				Sub_NeedResNum.Add(NeedResyType.food, food);
				IsResNeedAchieveGroup.Add(1,false);
			}
			if(wood != 0)
			{
				Sub_NeedResNum.Add(NeedResyType.wood, wood);
				IsResNeedAchieveGroup.Add(2,false);
			}
			if (stone != 0)
			{
				Sub_NeedResNum.Add(NeedResyType.stone, stone);
				IsResNeedAchieveGroup.Add(3,false);
			}
			if (iron != 0)
			{
				Sub_NeedResNum.Add(NeedResyType.iron, iron);
				IsResNeedAchieveGroup.Add(4,false);
			}
			if (sliver != 0)
			{
				Sub_NeedResNum.Add(NeedResyType.sliver, sliver);
				IsResNeedAchieveGroup.Add(5,false);
			}
			
			NeedResNum.Add(ArmyID,Sub_NeedResNum);
		}
		else
		{
			Debug.LogError("No find ID:" + ArmyID);
		}
	}
	
	public void OnChangeGetBarianInfo(Vctor2 barXY)
	{
		CurrentTouchPot = barXY;
		// On a tile missing from LandBuildingInfo, both counters keep the values from the previous
		// tile.
		if(DataMgr.Instance.LandBuildingInfo.ContainsKey(barXY))
		{
			this.left_hire = DataMgr.Instance.LandBuildingInfo[barXY].left_hire;
			this.hire_count = DataMgr.Instance.LandBuildingInfo[barXY].hire_count;
		}
		
		NetMgr.Instance.SendAttrRequest(DataMgr.CCastleGuid , DataMgr.Instance.UserData.UserId,0,new int[]{140,
		141,143,145});
	}
	
	/// <summary>
	/// 征召Barian
	/// </summary>
	public void RequestEmpolyBarian(ArmyInfo mArmyInfo)
	{
		int CastleId = DataMgr.CCastleGuid;
		Vctor2 point = CurrentTouchPot;
		int playerGuid = 0;
		int mbarianGuid = 0;
		int type = 24;
		
		List<ArmyInfo> mArmyInfoList = new List<ArmyInfo>();
		mArmyInfoList.Add(mArmyInfo);
		
		C2S.c2s_march_request(CastleId, point, playerGuid, mbarianGuid, (MarchType)type, mArmyInfoList, null, c2s_march_response);

	}
	
	private void c2s_march_response(byte[] msg)
	{
		c2s_march_response c2s_march_response = 
			Serialize.Gamelogic_Deserialize<c2s_march_response>(msg);
		if (c2s_march_response.error_code == 0)
		{
			Log.I("march", "hire succ");
		}
		else
		{
			UIMgr.Instance.PopupServerErrorDialog(null, c2s_march_response.error_code);
		}
		
		EventSysteam.Raise_EmployRequestCollBack(c2s_march_response.error_code);
	}
}
