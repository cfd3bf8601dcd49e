using System;
using ProtoBuf.Meta;
#if NO_GENERICS
#endif
#if !NO_RUNTIME
using System.Reflection.Emit;
#endif
using System.Runtime.CompilerServices;

#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
using IKVM.Reflection.Emit;
#endif

namespace ProtoBuf
{
	public struct SubItemToken {
		internal readonly int value;
		internal SubItemToken(int value) {
			this.value = value;
		}
	}
}
