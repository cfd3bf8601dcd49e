#if !NO_URI

using System;

namespace ProtoBuf.Serializers
{
    sealed class UriDecorator : ProtoDecoratorBase
    {
		public UriDecorator(ProtoBuf.Meta.TypeModel model, IProtoSerializer tail) : base(tail) { }
		private static readonly Type expectedType = typeof(Uri);
        public override Type ExpectedType {get { return expectedType; }}
        public override bool RequiresOldValue {get {return false; }}
        
        public override bool ReturnsValue { get { return true; } }
        public override void Write(object value, ProtoWriter dest)
        {
            Tail.Write(((Uri)value).AbsoluteUri, dest);
        }

        public override object Read(object value, ProtoReader source)
        {
            string s = (string)Tail.Read(null, source);
            return s.Length == 0 ? null : new Uri(s);
        }
    }
}
#endif
