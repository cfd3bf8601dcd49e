/*
 * Declares a request with one Int64 field, jobid, and a ToJson extension that copies it under the
 * same key.
 */
using System;

namespace proto.new_message
{
	//武将职业解锁
	//序列通道：Request_PlHeroJobUnlock
	[global::ProtoBuf.ProtoContract(Name=@"c2s_hero_job_unlock_request")]
	public class c2s_hero_job_unlock_request
	{
		/// <summary>
		/// 职业id
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"jobid")]
		public Int64 jobid { get; set; }
	}

	public static class c2s_hero_job_unlock_requestExtend
	{
		public static string ToJson(this proto.new_message.c2s_hero_job_unlock_request obj)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			// The null check turns a null request into an empty object instead of an exception.
			if (obj != null)
			{
				jsonData["jobid"] = obj.jobid;
			}
			return jsonData.ToJson();
		}
	}
}
