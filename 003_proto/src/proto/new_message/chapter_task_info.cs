/*
 * Declares protobuf-net contracts for chapter tasks, daily tasks, task lists, the guide flag and
 * story saves. Data classes nest inside the messages: chapter_task_info rows fill
 * s2c_chapter_info_response.task_list, DailyTaskData rows fill s2c_daily_task_response.taskData,
 * DailyTaskBriefData rows fill s2c_dailytask_brief_response.barefData, and EmpireTaskData sits in
 * Task.taskData, while Task fills the finish, doing and newData lists. Several replies repeat keys
 * from their requests, such as taskType, taskid and op, beside an error field. Every class returns
 * null from GetExtensionObject, so fields a class does not declare are not kept when it is read.
 */
namespace proto.new_message
{
  /// <summary>
  /// One task row of a chapter. All three fields are required varints, so even a zero task_state is
  /// written, as 0x18 0x00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"chapter_task_info")]
  public class chapter_task_info : global::ProtoBuf.IExtensible
  {
    private uint _task_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }
    /// <summary>
    /// Signed, so a negative task_value is allowed; under TwosComplement -1 costs ten bytes where 5
    /// costs one.
    /// </summary>
    private int _task_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"task_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int task_value
    {
      get { return _task_value; }
      set { _task_value = value; }
    }
    private int _task_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"task_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int task_state
    {
      get { return _task_state; }
      set { _task_state = value; }
    }
  
    /// <summary>
    /// Returning null leaves protobuf-net with no store for unknown fields. Any field a newer peer
    /// adds is skipped on read and is missing if this object is written back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}

namespace proto.new_message
{
	/// <summary>
	/// A summary row for one task type, kept in s2c_dailytask_brief_response.barefData. It repeats
	/// taskType, leftFlush and tarot from s2c_daily_task_response but has no task rows.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyTaskBriefData")]
	public class DailyTaskBriefData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An explicit parameterless constructor that protobuf-net can call when decoding. It sets
		/// nothing, so each field starts from its initializer or from the type default.
		/// </summary>
		public DailyTaskBriefData() {}

		private uint _taskType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return _taskType; }
			set { _taskType = value; }
		}
		/// <summary>
		/// leftFlush is a signed int among uint neighbours; a negative value is representable but
		/// costs ten bytes on the wire.
		/// </summary>
		private int _leftFlush;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leftFlush", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int leftFlush
		{
			get { return _leftFlush; }
			set { _leftFlush = value; }
		}
		/// <summary>
		/// surplus is a required uint with no bound set here. It is written even when 0, as 0x18
		/// 0x00.
		/// </summary>
		private uint _surplus;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"surplus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint surplus
		{
			get { return _surplus; }
			set { _surplus = value; }
		}
		/// <summary>
		/// reward here is a required uint varint, while DailyTaskData.reward is an optional
		/// length-prefixed string, so the two fields do not share a wire form.
		/// </summary>
		private uint _reward;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		/// <summary>
		/// An optional nested TarotCard. With DefaultValue(null), nothing is written while it is
		/// null, and a reader that finds no field 5 leaves it null, so check it before use.
		/// </summary>
		private TarotCard _tarot = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tarot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TarotCard tarot
		{
			get { return _tarot; }
			set { _tarot = value; }
		}
		/// <summary>
		/// Required field 6 follows the optional tarot; protobuf-net still writes it when it is 0,
		/// as 0x30 0x00.
		/// </summary>
		private uint _doing;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"doing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint doing
		{
			get { return _doing; }
			set { _doing = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// One task of a daily list, mixing required numbers with two optional strings.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyTaskData")]
	public class DailyTaskData : global::ProtoBuf.IExtensible
	{
		public DailyTaskData() {}

		private uint _taskid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}
		/// <summary>
		/// taskState is uint here but int in Task and in chapter_task_info.task_state; values from
		/// 0 to 2147483647 encode the same way in all three.
		/// </summary>
		private uint _taskState;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskState
		{
			get { return _taskState; }
			set { _taskState = value; }
		}
		/// <summary>
		/// Starts as string.Empty, which matches DefaultValue(""). An empty reward is therefore not
		/// written, and a reader that gets no field 3 keeps "" rather than null.
		/// </summary>
		private string _reward = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		/// <summary>
		/// totalTime and leftTime are separate signed values. Nothing in this class keeps leftTime
		/// at or below totalTime, so callers see whatever pair arrives.
		/// </summary>
		private int _totalTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"totalTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totalTime
		{
			get { return _totalTime; }
			set { _totalTime = value; }
		}
		private int _leftTime;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int leftTime
		{
			get { return _leftTime; }
			set { _leftTime = value; }
		}
		/// <summary>
		/// uint here, while TatotCipher.cipherID is int; as varints, ids from 0 to 2147483647 are
		/// encoded identically by both.
		/// </summary>
		private uint _cipherID;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"cipherID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint cipherID
		{
			get { return _cipherID; }
			set { _cipherID = value; }
		}
		/// <summary>
		/// Follows the same empty-string default as reward, at field 7, tagged 0x3A when written.
		/// </summary>
		private string _special_reward = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"special_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string special_reward
		{
			get { return _special_reward; }
			set { _special_reward = value; }
		}
		/// <summary>
		/// Required field 8, always written; hero_id 0 costs two bytes, 0x40 0x00.
		/// </summary>
		private uint _hero_id;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A progress entry held in Task.taskData: an id with signed need and cur counts. Nothing here
	/// clamps cur to need, so a cur above need or below zero passes through unchanged.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmpireTaskData")]
	public class EmpireTaskData : global::ProtoBuf.IExtensible
	{
		public EmpireTaskData() {}

		private uint _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// need and cur are signed; -1 in either is legal and encodes as ten bytes.
		/// </summary>
		private int _need;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"need", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int need
		{
			get { return _need; }
			set { _need = value; }
		}
		private int _cur;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cur
		{
			get { return _cur; }
			set { _cur = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A task entry for the finish, doing and newData lists. taskid is int here but uint in
	/// c2s_task_reward_request and s2c_task_reward_response, so converting between them needs a
	/// cast.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Task")]
	public class Task : global::ProtoBuf.IExtensible
	{
		public Task() {}

		private int _taskid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}
		private int _taskState;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int taskState
		{
			get { return _taskState; }
			set { _taskState = value; }
		}
		/// <summary>
		/// Created once and exposed without a setter, so the list is never null. protobuf-net
		/// appends decoded entries to it, an empty list writes no bytes, and decoding into an
		/// instance that already has entries adds to them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EmpireTaskData> _taskData = new global::System.Collections.Generic.List<EmpireTaskData>();
		[global::ProtoBuf.ProtoMember(3, Name=@"taskData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EmpireTaskData> taskData
		{
			get { return _taskData; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A cipher id with its state, both signed and required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TatotCipher")]
	public class TatotCipher : global::ProtoBuf.IExtensible
	{
		public TatotCipher() {}

		private int _cipherID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cipherID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cipherID
		{
			get { return _cipherID; }
			set { _cipherID = value; }
		}
		private int _cipherState;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cipherState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cipherState
		{
			get { return _cipherState; }
			set { _cipherState = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A single required operate_type; s2c_AdvanceFinish_response below carries only an error_code.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_AdvanceFinish_request")]
	public class c2s_AdvanceFinish_request : global::ProtoBuf.IExtensible
	{
		public c2s_AdvanceFinish_request() {}

		private int _operate_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int operate_type
		{
			get { return _operate_type; }
			set { _operate_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Sends a uint flag and a signed reverse, both required, so leaving either one unset sends 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_currentguide_flag_request")]
	public class c2s_currentguide_flag_request : global::ProtoBuf.IExtensible
	{
		public c2s_currentguide_flag_request() {}

		private uint _flag;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		private int _reverse;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reverse
		{
			get { return _reverse; }
			set { _reverse = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Asks for the list of one taskType; s2c_daily_task_response carries a taskType of the same
	/// uint type back.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_daily_task_request")]
	public class c2s_daily_task_request : global::ProtoBuf.IExtensible
	{
		public c2s_daily_task_request() {}

		private uint _taskType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return _taskType; }
			set { _taskType = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// extend is the only field and is optional with an empty default, so an instance left as built
	/// serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_dailytask_brief_request")]
	public class c2s_dailytask_brief_request : global::ProtoBuf.IExtensible
	{
		public c2s_dailytask_brief_request() {}

		/// <summary>
		/// Decoding a body without field 1 leaves extend at "", not null.
		/// </summary>
		private string _extend = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string extend
		{
			get { return _extend; }
			set { _extend = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Acts on one daily task. All four fields are required, so any left unset go out as 0; for
	/// example, taskType 1, taskid 2, op 3 and hero_id 0 encode as 08 01 10 02 18 03 20 00, eight
	/// bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_dailytask_op_request")]
	public class c2s_dailytask_op_request : global::ProtoBuf.IExtensible
	{
		public c2s_dailytask_op_request() {}

		private uint _taskType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return _taskType; }
			set { _taskType = value; }
		}
		private uint _taskid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}
		private uint _op;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint op
		{
			get { return _op; }
			set { _op = value; }
		}
		private uint _hero_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reports a single uint currentcompleteid; s2c_save_currentguide_response holds only a signed
	/// error_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_save_currentguide_request")]
	public class c2s_save_currentguide_request : global::ProtoBuf.IExtensible
	{
		public c2s_save_currentguide_request() {}

		private uint _currentcompleteid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"currentcompleteid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint currentcompleteid
		{
			get { return _currentcompleteid; }
			set { _currentcompleteid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reports one uint story_id; s2c_save_story_response has the same single error_id shape as the
	/// guide reply.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_save_story_request")]
	public class c2s_save_story_request : global::ProtoBuf.IExtensible
	{
		public c2s_save_story_request() {}

		private uint _story_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"story_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint story_id
		{
			get { return _story_id; }
			set { _story_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Its only field, reverse, is required, so even the default 0 is sent as the two bytes 0x08
	/// 0x00.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_task_request")]
	public class c2s_task_request : global::ProtoBuf.IExtensible
	{
		public c2s_task_request() {}

		private int _reverse;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reverse
		{
			get { return _reverse; }
			set { _reverse = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Claims a task reward by uint taskid; s2c_task_reward_response echoes that taskid beside an
	/// error_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_task_reward_request")]
	public class c2s_task_reward_request : global::ProtoBuf.IExtensible
	{
		public c2s_task_reward_request() {}

		private uint _taskid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Holds one required signed field, named error_code here, where the other replies in this file
	/// that carry an error use error_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_AdvanceFinish_response")]
	public class s2c_AdvanceFinish_response : global::ProtoBuf.IExtensible
	{
		public s2c_AdvanceFinish_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// The full list for one taskType: leftFlush, the taskData rows, the current task id and an
	/// optional tarot.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_daily_task_response")]
	public class s2c_daily_task_response : global::ProtoBuf.IExtensible
	{
		public s2c_daily_task_response() {}

		private uint _taskType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return _taskType; }
			set { _taskType = value; }
		}
		/// <summary>
		/// Signed, as in DailyTaskBriefData.leftFlush, so the two can be compared without a cast.
		/// </summary>
		private int _leftFlush;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leftFlush", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int leftFlush
		{
			get { return _leftFlush; }
			set { _leftFlush = value; }
		}
		/// <summary>
		/// Follows the same append-on-decode rule as Task.taskData; each DailyTaskData is written
		/// as its own length-prefixed entry tagged 0x1A.
		/// </summary>
		private readonly global::System.Collections.Generic.List<DailyTaskData> _taskData = new global::System.Collections.Generic.List<DailyTaskData>();
		[global::ProtoBuf.ProtoMember(3, Name=@"taskData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DailyTaskData> taskData
		{
			get { return _taskData; }
		}
		/// <summary>
		/// A required uint; nothing here checks that it matches a taskid in taskData.
		/// </summary>
		private uint _curTask;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"curTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint curTask
		{
			get { return _curTask; }
			set { _curTask = value; }
		}
		/// <summary>
		/// Optional and null by default, under the same rule as DailyTaskBriefData.tarot.
		/// </summary>
		private TarotCard _tarot = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tarot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TarotCard tarot
		{
			get { return _tarot; }
			set { _tarot = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Holds only the barefData list, so a reply with no rows has an empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_dailytask_brief_response")]
	public class s2c_dailytask_brief_response : global::ProtoBuf.IExtensible
	{
		public s2c_dailytask_brief_response() {}

		private readonly global::System.Collections.Generic.List<DailyTaskBriefData> _barefData = new global::System.Collections.Generic.List<DailyTaskBriefData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"barefData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DailyTaskBriefData> barefData
		{
			get { return _barefData; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Echoes taskType, taskid and op from c2s_dailytask_op_request, then adds error_id, a signed
	/// leftTime and an optional special_reward.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_dailytask_op_response")]
	public class s2c_dailytask_op_response : global::ProtoBuf.IExtensible
	{
		public s2c_dailytask_op_response() {}

		private uint _taskType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskType
		{
			get { return _taskType; }
			set { _taskType = value; }
		}
		private uint _taskid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}
		private uint _op;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint op
		{
			get { return _op; }
			set { _op = value; }
		}
		/// <summary>
		/// error_id is uint here and in s2c_task_reward_response but int in the save and guide
		/// replies, so code that reads both kinds needs a cast.
		/// </summary>
		private uint _error_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		/// <summary>
		/// A signed leftTime, as in DailyTaskData.leftTime; nothing bounds it here.
		/// </summary>
		private int _leftTime;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int leftTime
		{
			get { return _leftTime; }
			set { _leftTime = value; }
		}
		/// <summary>
		/// Empty by default and then left off the wire, as in DailyTaskData.
		/// </summary>
		private string _special_reward = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"special_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string special_reward
		{
			get { return _special_reward; }
			set { _special_reward = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A single required signed error_id, written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_save_currentguide_response")]
	public class s2c_save_currentguide_response : global::ProtoBuf.IExtensible
	{
		public s2c_save_currentguide_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_save_story_response")]
	public class s2c_save_story_response : global::ProtoBuf.IExtensible
	{
		public s2c_save_story_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Has the same single error_id shape as the two save replies above.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_scurrentguide_flag_response")]
	public class s2c_scurrentguide_flag_response : global::ProtoBuf.IExtensible
	{
		public s2c_scurrentguide_flag_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reports task changes as three repeated Task lists, any of which may be empty.
	/// s2c_task_response uses field numbers 1 and 2 for the same two lists, so a task response body
	/// decodes as this type with newData left empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_task_change_ntf")]
	public class s2c_task_change_ntf : global::ProtoBuf.IExtensible
	{
		public s2c_task_change_ntf() {}

		/// <summary>
		/// Each list is created once and filled by appending during decode; an empty list
		/// contributes no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Task> _finish = new global::System.Collections.Generic.List<Task>();
		[global::ProtoBuf.ProtoMember(1, Name=@"finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Task> finish
		{
			get { return _finish; }
		}
		private readonly global::System.Collections.Generic.List<Task> _doing = new global::System.Collections.Generic.List<Task>();
		[global::ProtoBuf.ProtoMember(2, Name=@"doing", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Task> doing
		{
			get { return _doing; }
		}
		/// <summary>
		/// newData is field 3, which s2c_task_response does not declare.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Task> _newData = new global::System.Collections.Generic.List<Task>();
		[global::ProtoBuf.ProtoMember(3, Name=@"newData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Task> newData
		{
			get { return _newData; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A task snapshot with finish and doing only. If a s2c_task_change_ntf body is decoded as this
	/// type, its field 3 entries are skipped, because this class declares no field 3 and keeps no
	/// extensions.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_task_response")]
	public class s2c_task_response : global::ProtoBuf.IExtensible
	{
		public s2c_task_response() {}

		private readonly global::System.Collections.Generic.List<Task> _finish = new global::System.Collections.Generic.List<Task>();
		[global::ProtoBuf.ProtoMember(1, Name=@"finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Task> finish
		{
			get { return _finish; }
		}
		private readonly global::System.Collections.Generic.List<Task> _doing = new global::System.Collections.Generic.List<Task>();
		[global::ProtoBuf.ProtoMember(2, Name=@"doing", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Task> doing
		{
			get { return _doing; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// The result of a task reward claim: the echoed uint taskid and a uint error_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_task_reward_response")]
	public class s2c_task_reward_response : global::ProtoBuf.IExtensible
	{
		public s2c_task_reward_response() {}

		private uint _taskid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}
		/// <summary>
		/// Required, so an error_id of 0 is still sent as 0x10 0x00.
		/// </summary>
		private uint _error_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
