/*
 * Adapts UInt32 values to IProtoSerializer by forwarding Read to ProtoReader.ReadUInt32 and Write
 * to ProtoWriter.WriteUInt32; RequiresOldValue is false, so Read never looks at the value passed
 * in.
 */
using System;

namespace ProtoBuf.Serializers
{
	internal sealed class UInt32Serializer : IProtoSerializer
	{
		public UInt32Serializer(ProtoBuf.Meta.TypeModel model)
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

		private static readonly Type expectedType = typeof(UInt32);
		public Type ExpectedType
		{
			get { return expectedType; }
		}
		public object Read(object value, ProtoReader source)
		{
			return source.ReadUInt32();
		}
		public void Write(object value, ProtoWriter dest)
		{
			ProtoWriter.WriteUInt32((UInt32)value, dest);
		}
	}
}
