/*
 * Declares enums and interfaces used by the ProtoBuf serializer: encoding choices, bit-flag member
 * options, type codes, the extension hooks behind IExtensible, and internal serializer contracts
 * whose Write goes to a ProtoWriter and Read comes from a ProtoReader. IExtension hands out
 * streams in pairs, BeginAppend with EndAppend and BeginQuery with EndQuery, so each stream
 * returned by a Begin call is passed back to its End call.
 */
namespace ProtoBuf
{
    public enum DataFormat
    {
        Default = 0,
        /// <summary>
        /// ZigZag maps signed numbers so small magnitudes stay short as varints: 0 to 0, -1 to 1, 1
        /// to 2, -2 to 3.
        /// </summary>
        ZigZag = 1,
        TwosComplement = 2,
        FixedSize = 3,
        Group = 4,
    }

    public interface IExtensible
    {
        IExtension GetExtensionObject(bool createIfMissing);
    }

    public interface IExtension
    {
        System.IO.Stream BeginAppend();
        void EndAppend(System.IO.Stream stream, bool commit);
        System.IO.Stream BeginQuery();
        void EndQuery(System.IO.Stream stream);
        int GetLength();
    }

    public enum ImplicitFields
    {
        None = 0,
        AllPublic = 1,
        AllFields = 2,
    }

    /// <summary>
    /// Flags: options combine by bitwise OR, each a distinct power of two, e.g. Packed | Required =
    /// 3.
    /// </summary>
    [System.Flags]
    public enum MemberSerializationOptions
    {
        None = 0,
        Packed = 1,
        Required = 2,
        AsReference = 4,
        DynamicType = 8,
        OverwriteList = 16,
        AsReferenceHasValue = 32,
    }

    public enum PrefixStyle
    {
        None = 0,
        Base128 = 1,
        Fixed32 = 2,
        Fixed32BigEndian = 3,
    }

    internal enum ProtoTypeCode
    {
        Empty = 0,
        Unknown = 1,
        Boolean = 3,
        Char = 4,
        SByte = 5,
        Byte = 6,
        Int16 = 7,
        UInt16 = 8,
        Int32 = 9,
        UInt32 = 10,
        Int64 = 11,
        UInt64 = 12,
        Single = 13,
        Double = 14,
        Decimal = 15,
        DateTime = 16,
        String = 18,
        TimeSpan = 100,
        ByteArray = 101,
        Guid = 102,
        Uri = 103,
        Type = 104,
    }

    internal enum TimeSpanScale
    {
        Days = 0,
        Hours = 1,
        Minutes = 2,
        Seconds = 3,
        Milliseconds = 4,
        Ticks = 5,
        MinMax = 15,
    }

    public enum WireType
    {
        None = -1,
        /// <summary>
        /// 0 to 5 match protobuf wire types, kept in a field key's low three bits: field 1 as
        /// String gives (1 &lt;&lt; 3) | 2 = 10; SignedVariant at 8 doesn't fit those bits.
        /// </summary>
        Variant = 0,
        Fixed64 = 1,
        String = 2,
        StartGroup = 3,
        EndGroup = 4,
        Fixed32 = 5,
        SignedVariant = 8,
    }
}

namespace ProtoBuf.Meta
{
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}

namespace ProtoBuf.Serializers
{
    internal interface IProtoSerializer
    {
        System.Type ExpectedType { get; }
        void Write(object value, ProtoWriter dest);
        object Read(object value, ProtoReader source);
        bool RequiresOldValue { get; }
        bool ReturnsValue { get; }
    }

    internal interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(ProtoBuf.Meta.TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, ProtoBuf.Meta.TypeModel.CallbackType callbackType, SerializationContext context);
    }

    internal interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
