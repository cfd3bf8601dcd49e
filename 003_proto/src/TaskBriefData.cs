/// <summary>
/// 助手任务简要数据
/// </summary>
public class TaskBriefData
{
	public TaskType taskType;//任务类型
	public int leftFlush;//剩余刷新次数
	/// <summary>
	/// These three counts are unsigned, so never negative.
	/// </summary>
	public uint surplus;//剩余任务数
	public uint reward;//已领任务数
	public uint doing;//正在进行时的任务数
	public int timer;//任务倒计时时间 0;没有倒计时
	public TatotCard tarot;

}
