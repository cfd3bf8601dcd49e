/*
 * Declares a two-field protobuf request and a ToJson extension that copies both fields into a
 * LitJson object under their protobuf names.
 */
namespace proto.new_message
{
	//序列通道：Request_GetArmyTrapData
	[global::ProtoBuf.ProtoContract(Name=@"c2s_get_army_trap_data_request")]
	public class c2s_get_army_trap_data_request
	{
		/// <summary>
		/// 城市id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"city_id")]
		public long city_id { get; set; }

		/// <summary>
		/// 操作：刷新，还是领取
		/// default: OT_REFRESH_TRAP_DATA
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"oper_type")]
		public internal_operate_type oper_type { get; set; }
	}

	public static class c2s_get_army_trap_data_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_get_army_trap_data_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			if (obj != null)
			{
				jsonData["city_id"] = obj.city_id;
				// An enum has no implicit conversion to JsonData, so oper_type goes through its
				// own Extend helper, and the JSON value is whatever that helper returns.
				jsonData["oper_type"] = internal_operate_typeExtend.ToJson(obj.oper_type);
			}
			return jsonData.ToJson();
		}
	}
}
