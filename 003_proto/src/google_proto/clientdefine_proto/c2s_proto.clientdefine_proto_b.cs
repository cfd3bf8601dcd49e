#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::ProtoBuf;
namespace google_proto.clientdefine_proto {
  #region Enums
  /// <summary>
  /// The attribute's Name and Value are what travel on the wire and must match the peer's schema;
  /// the C# member name can change without affecting serialization.
  /// </summary>
  [pb::ProtoContract(Name=@"client_collection_type")]
  public enum client_collection_type {
    
    /// <summary>
    /// Protobuf enums here start at 1, so this enum has no member for the default value 0.
    /// </summary>
    [pb::ProtoEnum(Name=@"client_collection_type_position", Value=1)]
    client_collection_type_position = 1,
  }
  
  #endregion
  

}

#endregion Designer generated code
