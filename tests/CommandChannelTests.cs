/*
 * Drives CommandChannel over loopback TCP against LoopbackDevice. It checks the bytes each write
 * puts on the wire and how each read turns device frames into values or exceptions. All tests
 * share one connection opened in the constructor. The device side queues its frames first, and
 * each read consumes the next one in order, so a read that throws leaves later frames for later
 * calls.
 */
using System;
using System.IO;
using System.Text;
using Seldelio.Comm;
using Seldelio.Comm.Exception;
using Seldelio.Comm.intern;
using Seldelio.Comm.intern.ServiceMasterCompact;
using Xunit;

namespace Tests
{
    public class CommandChannelTests : IDisposable
    {
        private readonly LoopbackDevice m_device = new LoopbackDevice();
        private readonly CommandChannel m_channel;

        public CommandChannelTests()
        {
            // m_device is initialised before the constructor body, so its listener already has a
            // port. open connects here, and the device side picks up the accepted connection on
            // its first read or write.
            m_channel = new CommandChannel(new EthernetImpl("127.0.0.1", m_device.Port));
            m_channel.open();
        }

        public void Dispose()
        {
            m_channel.close();
            m_device.Dispose();
        }

        [Fact]
        public void WritesEachCommandKindAsFrame()
        {
            m_channel.writeInt(22, 35);
            m_channel.write2Ints(1, 300, 1000);
            m_channel.writeIntAndString(33, 2, "ab");
            m_channel.writeString(9, "x");
            m_channel.writeByteArray(19, new byte[] { 9, 8, 7, 6 }, 1, 2);

            // Each frame is kind 1, then the code as a little-endian ushort, then the payload
            // length as a uint32, then the payload. Here 300 and 1000 become 2C 01 and E8 03. The
            // int of writeIntAndString comes before the text, giving length 6. Offset 1 with count
            // 2 sends only 8, 7.
            Assert.Equal(new byte[] { 1, 0, 22, 0, 4, 0, 0, 0, 35, 0, 0, 0 }, m_device.ReadFrame());
            Assert.Equal(new byte[] { 1, 0, 1, 0, 8, 0, 0, 0, 0x2C, 1, 0, 0, 0xE8, 3, 0, 0 }, m_device.ReadFrame());
            Assert.Equal(new byte[] { 1, 0, 33, 0, 6, 0, 0, 0, 2, 0, 0, 0, (byte)'a', (byte)'b' }, m_device.ReadFrame());
            Assert.Equal(new byte[] { 1, 0, 9, 0, 1, 0, 0, 0, (byte)'x' }, m_device.ReadFrame());
            Assert.Equal(new byte[] { 1, 0, 19, 0, 2, 0, 0, 0, 8, 7 }, m_device.ReadFrame());
        }

        [Fact]
        public void ReadsEachReplyKind()
        {
            m_device.Send(CommandChannel.FRAME_ACK, 0, new byte[0]);
            m_device.Send(CommandChannel.FRAME_PACKET, 0, BitConverter.GetBytes(-7));
            m_device.SendString(0, "SMCompact");
            m_device.Send(CommandChannel.FRAME_PACKET, 16, new byte[] { 1, 2, 3 });

            // readAck wants an ACK frame, and readByteArray(16) wants a packet whose code is 16.
            m_channel.readAck();
            Assert.Equal(-7, m_channel.readInt());
            Assert.Equal("SMCompact", m_channel.readString());
            Assert.Equal(new byte[] { 1, 2, 3 }, m_channel.readByteArray(16));
        }

        [Fact]
        public void NackBecomesTypedException()
        {
            m_device.Send(CommandChannel.FRAME_NACK, CommandChannel.NACK_BUSY, Encoding.UTF8.GetBytes("42"));
            m_device.Send(CommandChannel.FRAME_NACK, CommandChannel.NACK_NOT_FOUND, new byte[0]);
            m_device.Send(CommandChannel.FRAME_NACK, CommandChannel.NACK_NOT_IMPLEMENTED, new byte[0]);
            m_device.Send(CommandChannel.FRAME_NACK, 999, new byte[0]);

            // NACK codes map to exceptions whichever read is waiting. Busy becomes
            // DeviceNotReadyException with the payload as its message. Not found becomes
            // FileNotFoundException, not implemented becomes CommandNotImplementedException, and
            // an unlisted code such as 999 becomes OperationFailedException.
            Assert.Equal("42", Assert.Throws<DeviceNotReadyException>(() => m_channel.readAck()).Message);
            Assert.Throws<FileNotFoundException>(() => m_channel.readByteArray(16));
            Assert.Throws<CommandNotImplementedException>(() => m_channel.readInt());
            Assert.Throws<OperationFailedException>(() => m_channel.readAck());
        }

        [Fact]
        public void UnexpectedOrBrokenFrameThrows()
        {
            m_device.Send(CommandChannel.FRAME_PACKET, 17, new byte[4]);
            m_device.Send(CommandChannel.FRAME_PACKET, 0, new byte[0]);
            m_device.Send(0, 0, new byte[0]);

            // A packet with code 17 where 16 was asked, a packet where an ACK was asked, and a
            // frame of kind 0 all raise CommandCorruptException.
            Assert.Throws<CommandCorruptException>(() => m_channel.readByteArray(16));
            Assert.Throws<CommandCorruptException>(() => m_channel.readAck());
            Assert.Throws<CommandCorruptException>(() => m_channel.readString());
        }

        [Fact]
        public void ConnectionClosedByDeviceThrowsDisconnected()
        {
            m_device.SendString(0, "partial");
            m_device.CloseConnection();

            // The string sent before the close is still read; only the next read meets the closed
            // connection.
            Assert.Equal("partial", m_channel.readString());
            Assert.Throws<DeviceDisconnectedException>(() => m_channel.readAck());
        }

        [Fact]
        public void DeviceIdOverEthernetEndsWithHostAddress()
        {
            m_device.SendString(0, "4711");
            m_device.SendString(0, "SMCompact");
            m_device.SendString(0, "1.02");

            string id = new SMCompactDeviceImpl(m_channel).getDeviceID();

            // The id joins the three string replies after "Ethernet:" and appends the host. The
            // request is the same frame as writeInt(22, 35) in the first test.
            Assert.Equal("Ethernet:4711:SMCompact:1.02:127.0.0.1", id);
            Assert.Equal(new byte[] { 1, 0, 0x16, 0, 4, 0, 0, 0, 0x23, 0, 0, 0 }, m_device.ReadFrame());
        }

        [Fact]
        public void DirectoryListingInTwoRepliesIsParsed()
        {
            byte[] listing = Encoding.UTF8.GetBytes("P1\t0\t01.02.2020 10:00:00\tDIR\nA.spc\t12\t01.02.2020 10:00:00\tFILE\n");
            // The 63-byte listing is split after 10 bytes, in the middle of the first date, so the
            // parser must join both replies before splitting lines. The first reply (code 7)
            // starts with the total length as a uint32. The second (code 8) carries the other 53
            // bytes.
            byte[] first = new byte[4 + 10];
            BitConverter.GetBytes((uint)listing.Length).CopyTo(first, 0);
            Array.Copy(listing, 0, first, 4, 10);
            byte[] rest = new byte[listing.Length - 10];
            Array.Copy(listing, 10, rest, 0, rest.Length);
            m_device.Send(CommandChannel.FRAME_PACKET, 7, first);
            m_device.Send(CommandChannel.FRAME_PACKET, 8, rest);

            FileListProvider list = new SMCompactParameterModeImpl(m_channel).readDirectory("0:SPC:");

            Assert.Equal(2, list.getFileList().Count);
            Assert.Equal("A.spc", list.getFileList()[1].name);
            Assert.Equal(FileType.File, list.getFileList()[1].type);
            Assert.Equal(FileType.Directory, list.getFileList()[0].type);
        }

        [Fact]
        public void MissingDirectoryIsReportedAsDirectoryNotFound()
        {
            m_device.Send(CommandChannel.FRAME_NACK, CommandChannel.NACK_NOT_FOUND, new byte[0]);

            // Through readDirectory the same not-found NACK becomes DirectoryNotFoundException,
            // not the FileNotFoundException that readByteArray gives.
            Assert.Throws<DirectoryNotFoundException>(() => new SMCompactParameterModeImpl(m_channel).readDirectory("0:SPC:P1"));
        }
    }
}
