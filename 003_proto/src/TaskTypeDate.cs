/*
 * Groups one task type's task list, remaining refreshes, current task and tarot card.
 */
using System.Collections.Generic;

public class TaskTypeDate
{
	public TaskType taskType;
	public int lefeFlush;
	public List<TaskData> taskDatas;

	public uint curTask = 0;
	public TatotCard tarot = null;
}
