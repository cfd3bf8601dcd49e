/*
 * Adapts UInt16 values to IProtoSerializer: Read ignores the incoming value and returns what
 * ProtoReader.ReadUInt16 decodes, and Write unboxes the object and forwards it to
 * ProtoWriter.WriteUInt16.
 */
using System;

namespace ProtoBuf.Serializers
{
	internal class UInt16Serializer : IProtoSerializer
	{
		public UInt16Serializer(ProtoBuf.Meta.TypeModel model)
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

		private static readonly Type expectedType = typeof(UInt16);
		public virtual Type ExpectedType
		{
			get { return expectedType; }
		}
		public virtual object Read(object value, ProtoReader source)
		{
			return source.ReadUInt16();
		}
		public virtual void Write(object value, ProtoWriter dest)
		{
			// The cast is an unboxing, so value must be a boxed UInt16 exactly; a boxed int or
			// null throws here instead of converting.
			ProtoWriter.WriteUInt16((UInt16)value, dest);
		}
	}
}
