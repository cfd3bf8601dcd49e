/*
 * Splits the byte stream in a GalveniaByteBuf into packets: a 10-byte header of five little-endian
 * ushorts followed by a body. Each body is handed, with its protocol id, to the next INetFilter.
 * Header fields persist between calls, so a header can be parsed from one chunk and its body from
 * a later one. Leftover bytes are processed recursively within the same call.
 */
using galvenia.net.abst;

namespace galvenia.net.impl
{
    public class ByteBufFilter : INetFilter
    {
        /// <summary>
        /// Five two-byte fields: total size, protocol id, flags, module id and body length.
        /// </summary>
        private const int Headsize = 10;

        private INetFilter _filter;
        private ushort _totalSize;
        private ushort _protocolId;
        private ushort _nFlags;
        private ushort _moduleId;
        private ushort _bodyLength;
        private bool _hasHeader;

        public ByteBufFilter(INetFilter filter = null)
        {
            _filter = filter;
        }

        public void DoFilter<U, V>(U u, V v)
        {
            // Only a GalveniaByteBuf first argument is handled; the second argument is ignored.
            GalveniaByteBuf byteBuf = (object)u as GalveniaByteBuf;
            if (byteBuf != null)
            {
                ProcessByteBuf(byteBuf);
            }
            else
            {
                Log.ETag("net", "参数类型异常,参数类型不是ZbyByteBuf");
            }
        }

        public void SetFilter(INetFilter filter)
        {
            _filter = filter;
        }

        private void ResetHeader()
        {
            _bodyLength = 0;
            _protocolId = 0;
            _totalSize = 0;
            _nFlags = 0;
            _moduleId = 0;
            _hasHeader = false;
        }

        /// <summary>
        /// Header and body are parsed across calls. _hasHeader means a header is waiting for its body
        /// (which may be empty).
        /// </summary>
        private void ProcessByteBuf(GalveniaByteBuf byteBuf)
        {
            Log.DTag("net", "收到内容长度为{0}的字节buff", byteBuf.ContentLength);
            if (_hasHeader)
            {
                // The body is read as _bodyLength + 1 bytes, so more than _bodyLength bytes must
                // be queued: a body length of 4 waits for at least 5 bytes.
                if (byteBuf.ContentLength > _bodyLength)
                {
                    Log.DTag("net", "解析包体信息");
                    ParseBody(byteBuf);
                    ResetHeader();
                    // Leftover bytes start the next header; if fewer than 10 remain, they stay
                    // queued for a later chunk.
                    if (byteBuf.ContentLength > 0)
                    {
                        ProcessByteBuf(byteBuf);
                    }
                }
                else
                {
                    Log.DTag("net", "包内容还不够长,需要:{0},实际:{1}", _bodyLength, byteBuf.ContentLength);
                }
            }
            else if (byteBuf.ContentLength >= Headsize)
            {
                Log.DTag("net", "解析头信息");
                ParseHeader(byteBuf);
                if (byteBuf.ContentLength > 0)
                {
                    ProcessByteBuf(byteBuf);
                }
            }
        }

        private void ParseBody(GalveniaByteBuf byteBuf)
        {
            byte[] body = byteBuf.GetBuffer(_bodyLength + 1);
            if (_filter != null)
            {
                _filter.DoFilter(_protocolId, body);
            }
            else
            {
                Log.ETag("net", "协议派发模块为空");
            }
        }

        private void ParseHeader(GalveniaByteBuf byteBuf)
        {
            _totalSize = byteBuf.ReadShort();
            _protocolId = byteBuf.ReadShort();
            _nFlags = byteBuf.ReadShort();
            _moduleId = byteBuf.ReadShort();
            // Only _protocolId and _bodyLength are used afterwards; the other fields are stored
            // but not read here.
            _bodyLength = byteBuf.ReadShort();
            _hasHeader = true;
        }
    }
}
