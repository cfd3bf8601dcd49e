/*
 * Adapts UInt64 values to IProtoSerializer: Read returns ProtoReader.ReadUInt64's result without
 * using the passed value, and Write unboxes the object and forwards it to ProtoWriter.WriteUInt64.
 */
using System;

namespace ProtoBuf.Serializers
{

    internal sealed class UInt64Serializer : IProtoSerializer
    {
		public UInt64Serializer(ProtoBuf.Meta.TypeModel model)
		{
		}

        // IProtoSerializer impl
		bool IProtoSerializer.RequiresOldValue
		{
			get { return false; }
		}

		bool IProtoSerializer.ReturnsValue
		{
			get { return true; }
		}

        private static readonly Type expectedType = typeof(UInt64);
        public Type ExpectedType
        {
            get { return expectedType; }
        }
        
        public object Read(object value, ProtoReader source)
        {
            return source.ReadUInt64();
        }

        public void Write(object value, ProtoWriter dest)
        {
            // The cast unboxes, so value must already be a boxed UInt64, not another integer type.
            ProtoWriter.WriteUInt64((UInt64)value, dest);
        }
    }
}
