/*
 * Holds one protobuf enum, email_flag, whose only value is 1.
 */
namespace google_proto.c2s_game_proto {

	[global::ProtoBuf.ProtoContract(Name=@"email_flag")]
  public enum email_flag {
    
    [global::ProtoBuf.ProtoEnum(Name=@"email_flag_new", Value=1)]
    email_flag_new = 1,
  }

}
