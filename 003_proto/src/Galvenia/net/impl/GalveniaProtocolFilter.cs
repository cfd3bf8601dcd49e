/*
 * Bridges the packet splitter to an IProtocolDispatcher by taking a boxed ushort protocol id and a
 * byte[] body and forwarding them. When no dispatcher is set, matching input is dropped without a
 * log.
 */
using System;
using galvenia.net.abst;

namespace galvenia.net.impl
{
    public class GalveniaProtocolFilter : INetFilter
    {
        private IProtocolDispatcher _dispatcher;

        public GalveniaProtocolFilter(IProtocolDispatcher dispatcher = null)
        {
            _dispatcher = dispatcher;
        }

        public void SetDispatcher(IProtocolDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void DoFilter<U, V>(U u, V v)
        {
            // Both type checks work on boxed values, so U and V must be exactly ushort and byte[]
            // at runtime.
            if ((object)u is ushort && (object)v is byte[])
            {
                if (_dispatcher != null)
                {
                    ushort protocolId = Convert.ToUInt16((object)u);
                    _dispatcher.Dispatcher(protocolId, (object)v as byte[]);
                }
            }
            else
            {
                Log.ETag("net", "参数类型异常");
            }
        }
    }
}
