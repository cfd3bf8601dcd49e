/*
 * Keeps a byte queue in a fixed array, used as a ring by default, where reads advance ReadPos and
 * writes advance WritePos. In ring mode one slot always stays free, so equal positions mean empty
 * and the usable capacity is size minus one; writes beyond that are cut short without notice.
 * Multi-byte values come out little-endian through Read. GetBuffer and ReadShort both draw from
 * ReadBytes, which never consults ContentLength, so callers check the length first, as
 * ByteBufFilter does.
 */
namespace galvenia.net
{
    public class GalveniaByteBuf
    {
        private readonly byte[] _buf;
        /// <summary>
        /// Fixed in the constructor; it switches both the length arithmetic and the write path
        /// between ring and linear behaviour.
        /// </summary>
        private readonly bool _circle;

        public GalveniaByteBuf(int size = 1024, bool ring = true)
        {
            _buf = new byte[size];
            _circle = ring;
            ReadPos = 0;
            WritePos = 0;
        }

        public int ContentLength
        {
            get
            {
                // In ring mode a WritePos behind ReadPos means the data wraps: size 8, ReadPos 6,
                // WritePos 2 gives 8 - 6 + 2 = 4 bytes. In linear mode the same case reports 0.
                if (_circle)
                {
                    if (WritePos < ReadPos)
                    {
                        return _buf.Length - ReadPos + WritePos;
                    }
                    return WritePos - ReadPos;
                }
                if (WritePos < ReadPos)
                {
                    return 0;
                }
                return WritePos - ReadPos;
            }
        }

        public int ReadPos { get; private set; }

        /// <summary>
        /// Publicly settable, unlike ReadPos. In ring mode it can rest at _buf.Length after a write
        /// that fills the tail exactly, and the next non-empty write moves it back to 0.
        /// </summary>
        public int WritePos { get; set; }

        public ushort ReadShort()
        {
            return (ushort)Read(2);
        }

        public byte[] GetBuffer(int size = 0)
        {
            // A size of 0 means everything currently queued, as reported by ContentLength.
            return ReadBytes(size != 0 ? size : ContentLength, true);
        }

        public void WriteBytes(byte[] bytes, int len)
        {
            if (_circle)
            {
                // Input is truncated to the free space, one byte short of the whole buffer, so
                // equal positions always mean empty.
                if (WritePos >= ReadPos && WritePos + len > _buf.Length + ReadPos - 1)
                {
                    // Worked case: size 8, ReadPos 0, WritePos 5, len 5 gives 10 > 7, so len
                    // becomes 8 - 5 + 0 - 1 = 2 and WritePos ends at 7.
                    len = _buf.Length - WritePos + ReadPos - 1;
                }
                else if (WritePos < ReadPos && WritePos + len > ReadPos - 1)
                {
                    len = ReadPos - WritePos - 1;
                }

                // Data that runs past the array end is split: size 8, ReadPos 4, WritePos 6, len 4
                // writes two bytes at 6..7, then two at 0..1, leaving WritePos 2.
                int tailSpace = _buf.Length - WritePos;
                if (tailSpace >= len)
                {
                    for (int i = 0; i < len; i++)
                    {
                        _buf[WritePos] = bytes[i];
                        WritePos += 1;
                    }
                }
                else
                {
                    for (int i = 0; i < tailSpace; i++)
                    {
                        _buf[WritePos] = bytes[i];
                        WritePos += 1;
                    }
                    WritePos = 0;
                    for (int i = 0; i < len - tailSpace; i++)
                    {
                        _buf[WritePos] = bytes[tailSpace + i];
                        WritePos += 1;
                    }
                }
            }
            else
            {
                if (WritePos >= ReadPos && WritePos + len > _buf.Length)
                {
                    // Linear mode only cuts at the array end and never wraps, so space freed by
                    // reads is not reused.
                    len = _buf.Length - WritePos;
                }
                for (int i = 0; i < len; i++)
                {
                    _buf[WritePos] = bytes[i];
                    WritePos += 1;
                }
            }
        }

        private int Read(int size)
        {
            byte[] bytes = ReadBytes(size, true);
            int value = 0;
            for (int i = 0; i < size; i++)
            {
                // Little-endian assembly: the bytes 0x34 then 0x12 give 0x1234.
                value |= (bytes[i] & 0xFF) << (8 * i);
            }
            return value;
        }

        private byte[] ReadBytes(int count, bool order = true)
        {
            byte[] result = new byte[count];
            int index = 0;
            for (; count > 0; count--)
            {
                // order false fills the result from the end.
                int target = order ? index++ : count - 1;
                // When ReadPos reaches the array end, ring mode wraps it to 0 only if WritePos is
                // past 0; otherwise a zero byte is produced and ReadPos stays where it is.
                if (ReadPos >= _buf.Length)
                {
                    if (_circle && WritePos > 0)
                    {
                        ReadPos = 0;
                        result[target] = _buf[ReadPos];
                        ReadPos += 1;
                    }
                    else
                    {
                        result[target] = 0;
                    }
                }
                else
                {
                    result[target] = _buf[ReadPos];
                    ReadPos += 1;
                }
            }
            return result;
        }
    }
}
