/*
 * Feeds framed byte chunks through the receive chain and records every id and body that reach the
 * dispatcher. Feed builds a fresh chain for each test, so no buffered bytes carry over between
 * tests, and it hands each chunk over with its full length as one receive. Frame takes the framed
 * bytes from a MessagePacket built from an id and a body. The tests cover a serialized message's
 * round trip, an empty body followed by another packet in one receive, and a large packet split
 * across 1024-byte receives.
 */
using System.Collections.Generic;
using System.Linq;
using galvenia.net.abst;
using galvenia.net.impl;
using proto.new_message;
using Xunit;

namespace Galvenia.Tests
{
    /// <summary>
    /// The receive chain as GameMgr joins it (GalveniaMsgProcess -> ByteBufFilter ->
    /// GalveniaProtocolFilter -> dispatcher), fed with packets framed by MessagePacket.
    /// </summary>
    public class NetTests
    {
        class Recorder : IProtocolDispatcher
        {
            public readonly List<KeyValuePair<ushort, byte[]>> Got = new List<KeyValuePair<ushort, byte[]>>();
            public void Dispatcher(ushort protocolId, byte[] bytes) { Got.Add(new KeyValuePair<ushort, byte[]>(protocolId, bytes)); }
        }

        static Recorder Feed(IEnumerable<byte[]> chunks)
        {
            var recorder = new Recorder();
            var process = new GalveniaMsgProcess(new ByteBufFilter(new GalveniaProtocolFilter(recorder)));
            foreach (var chunk in chunks)
            {
                process.OnRecvMsg(chunk, chunk.Length);
            }
            return recorder;
        }

        static byte[] Frame(int id, byte[] body)
        {
            return new MessagePacket(id, body, null).buffer;
        }

        [Fact]
        public void MessageRoundTripsThroughFramingAndSerialize()
        {
            var sent = new EquipmentInfo { ins_id = 7, item_id = 30101, hero_id = 3, pos = 2 };
            var got = Feed(new[] { Frame((int)message_id.MSG_ID_Login_ResponseEx, Serialize.GetProtocolBuffer(sent)) }).Got;

            Assert.Single(got);
            Assert.Equal((ushort)message_id.MSG_ID_Login_ResponseEx, got[0].Key);
            var back = Serialize.Gamelogic_Deserialize<EquipmentInfo>(got[0].Value);
            // The four fields are compared as one array, so a field lost or shifted in serializing
            // shows up in a single failure.
            Assert.Equal(new uint[] { 7, 30101, 3, 2 }, new[] { back.ins_id, back.item_id, back.hero_id, back.pos });
        }

        [Fact]
        public void EmptyBodyPacketDoesNotSwallowTheNextOne()
        {
            var both = Frame(1001, new byte[0]).Concat(Frame(1002, new byte[] { 1, 2, 3 })).ToArray();
            var got = Feed(new[] { both }).Got;

            Assert.Equal(new ushort[] { 1001, 1002 }, got.Select(g => g.Key).ToArray());
            // Take limits the check to the body's length, so the dispatched array is allowed to be
            // longer than the body.
            Assert.Equal(new byte[] { 1, 2, 3 }, got[1].Value.Take(3).ToArray());
        }

        [Fact]
        public void PacketLargerThanOneReceiveArrivesWholeAcrossChunks()
        {
            var body = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            var packet = Frame(2001, body).Concat(Frame(2003, new byte[] { 9 })).ToArray();
            var chunks = new List<byte[]>();
            // A body of 5,000 bytes needs at least five 1024-byte chunks, so the first packet
            // spans several receives and must be joined before it is dispatched.
            for (int i = 0; i < packet.Length; i += 1024)
            {
                chunks.Add(packet.Skip(i).Take(1024).ToArray());
            }
            var got = Feed(chunks).Got;

            Assert.Equal(new ushort[] { 2001, 2003 }, got.Select(g => g.Key).ToArray());
            Assert.Equal(body, got[0].Value.Take(body.Length).ToArray());
        }
    }
}
