/*
 * Bundles what the building pop-up is opened with: a queue type, a creation flag, and either an
 * object id or a tech item.
 */
using UnityEngine;

public class BuildPopData
{
	public TimeQueueType OpenType;
	public int ObjID;
	public bool IsCreat;

    public tItemInfo TechData;

	public BuildPopData(TimeQueueType openType, int buildID, bool isCreat)
	{
		OpenType = openType;
		ObjID = buildID;
		IsCreat = isCreat;
	}

	public BuildPopData(TimeQueueType openType, tItemInfo tech, bool isCreat)
	{
		OpenType = openType;
		TechData = tech;
		IsCreat = isCreat;
	}
}
