#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::ProtoBuf;
namespace google_proto.fields {
  #region Enums
  [pb::ProtoContract(Name=@"inner_object_data_field")]
  public enum inner_object_data_field {
    
    [pb::ProtoEnum(Name=@"object_data_field_food_output_base", Value=0)]
    object_data_field_food_output_base = 0,
    
    [pb::ProtoEnum(Name=@"object_data_field_coin_output_base", Value=1)]
    object_data_field_coin_output_base = 1,
    
    [pb::ProtoEnum(Name=@"object_data_field_wood_output_base", Value=2)]
    object_data_field_wood_output_base = 2,
    
    [pb::ProtoEnum(Name=@"object_data_field_stone_output_base", Value=3)]
    object_data_field_stone_output_base = 3,
    
    [pb::ProtoEnum(Name=@"object_data_field_iron_output_base", Value=4)]
    object_data_field_iron_output_base = 4,
    
    [pb::ProtoEnum(Name=@"object_data_field_population_output_base", Value=5)]
    object_data_field_population_output_base = 5,
    
    [pb::ProtoEnum(Name=@"object_data_field_magic_output_base", Value=6)]
    object_data_field_magic_output_base = 6,

    /// <summary>
    /// object_data_field_max equals the count of entries before it, so it can size an array indexed
    /// by them: 7 slots for 0 to 6; a new field goes before it and moves it up.
    /// </summary>
    [pb::ProtoEnum(Name=@"object_data_field_max", Value=7)]
    object_data_field_max = 7
  }
  
  #endregion
  

}

#endregion Designer generated code
