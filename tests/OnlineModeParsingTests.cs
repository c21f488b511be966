using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Seldelio.Comm;
using Seldelio.Comm.intern;
using Seldelio.Comm.intern.ServiceMasterCompact;
using Seldelio.Comm.intern.ServiceMasterConnect;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The online packets of the SMC and SMCompact as the device sends them, over loopback TCP.
    /// </summary>
    public class OnlineModeParsingTests : IDisposable
    {
        private readonly LoopbackDevice m_device = new LoopbackDevice();
        private readonly CommandChannel m_channel;

        public OnlineModeParsingTests()
        {
            m_channel = new CommandChannel(new EthernetImpl("127.0.0.1", m_device.Port));
            m_channel.open();
            // the device's answer to the start: the interval used
            m_device.Send(CommandChannel.FRAME_PACKET, 0, BitConverter.GetBytes(100));
        }

        public void Dispose()
        {
            // the receive thread ends on the closed connection
            m_device.CloseConnection();
            m_device.Dispose();
        }

        /// <summary>One channel block: number, format 1, length, timestamp, then the act, min and max bytes.</summary>
        private static byte[] Block(ushort channel, params byte[] values)
        {
            MemoryStream block = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(block);
            writer.Write(channel);
            writer.Write((ushort)1);
            writer.Write((ushort)values.Length);
            writer.Write(100UL);
            writer.Write(values);
            return block.ToArray();
        }

        /// <summary>Sends the blocks as one online packet: length of the blocks, status word 0, blocks.</summary>
        private void SendPacket(params byte[][] blocks)
        {
            byte[] data = blocks.SelectMany(b => b).ToArray();
            m_device.Send(CommandChannel.FRAME_PACKET, 25, BitConverter.GetBytes((uint)data.Length).Concat(new byte[4]).Concat(data).ToArray());
        }

        [Theory]
        [InlineData(DeviceType.SMC)]
        [InlineData(DeviceType.SMCOMPACT)]
        public void LostChannelSendingAgainLeavesTheNextChannelIntact(DeviceType kind)
        {
            BlockingCollection<OnlineData> received = new BlockingCollection<OnlineData>();
            IOnlineMode online = kind == DeviceType.SMC ? (IOnlineMode)new SMCOnlineModeImpl(m_channel) : new SMCompactOnlineModeImpl(m_channel);
            online.start(TimeSpan.FromMilliseconds(100), (OnlineData data, OnlineModeErrorCodeBitmask code) => received.Add(data));

            // channel 1 comes without data, so it is lost; in the next packet it sends again
            SendPacket(Block(0, 1, 0, 2, 0, 3, 0), Block(1));
            SendPacket(Block(1, 0x10, 0, 9, 9, 9, 9), Block(0, 4, 0, 5, 0, 6, 0));

            OnlineData first, second;
            Assert.True(received.TryTake(out first, 5000));
            Assert.True(received.TryTake(out second, 5000));
            Assert.True(second.Channels.Single(c => c.Chandle == 1).SensorLostInfo);
            Assert.Equal(new byte[] { 4, 0 }, second.Channels.Single(c => c.Chandle == 0).actValues);
        }

        [Theory]
        [InlineData(DeviceType.SMC)]
        [InlineData(DeviceType.SMCOMPACT)]
        public void StatisticsReachTheirDelegate(DeviceType kind)
        {
            BlockingCollection<uint> received = new BlockingCollection<uint>();
            if (kind == DeviceType.SMC)
            {
                new SMCOnlineModeImpl(m_channel).startInternal(TimeSpan.FromMilliseconds(100),
                    (SMCOnlineModeStatsDelegate)((xml, code, stats) => received.Add(stats.Value.dataLength)));
            }
            else
            {
                new SMCompactOnlineModeImpl(m_channel).startInternal(TimeSpan.FromMilliseconds(100),
                    (SMCompactOnlineModeStatsDelegate)((xml, code, stats) => received.Add(stats.Value.dataLength)));
            }
            SendPacket(Block(0, 1, 0, 2, 0, 3, 0));

            uint length;
            Assert.True(received.TryTake(out length, 5000));
            Assert.Equal(4u + 14 + 6, length);
        }
    }
}
