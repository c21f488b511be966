using System;
using System.IO;
using System.Text;
using Seldelio.Comm.Exception;

namespace Seldelio.Comm.intern
{
    /// <summary>
    /// Framing layer between the device classes and a byte transport (USB or Ethernet).
    ///
    /// Every message in both directions is one frame; all integers are little-endian:
    ///   offset 0  ushort kind    1 = PACKET (command or reply data), 2 = ACK, 3 = NACK
    ///   offset 2  ushort code    PACKET host to device: the command code;
    ///                            PACKET device to host: the reply type (e.g. 16/17 file, 7/8 directory,
    ///                            23/24 parameter, 25/32 online data; readInt/readString take any type);
    ///                            ACK: 0; NACK: the error code (NACK_*)
    ///   offset 4  uint   length  number of payload bytes that follow, at most MAX_PAYLOAD_LENGTH
    ///   offset 8  payload
    /// Payloads: writeInt uint; write2Ints uint, uint; writeIntAndString uint, then UTF-8 text;
    /// writeString UTF-8 text; writeByteArray the bytes. Replies: readInt int; readString UTF-8 text;
    /// readByteArray the bytes; NACK UTF-8 text given to the exception (busy: the progress percent,
    /// e.g. "42").
    /// A NACK throws the exception of its error code; a header of unknown kind or too long a length,
    /// or a frame other than the one expected, throws CommandCorruptException (the stream is out of
    /// step). A transport that cannot deliver all bytes asked for throws.
    /// </summary>
    public class CommandChannel
    {
        public const ushort FRAME_PACKET = 1;
        public const ushort FRAME_ACK = 2;
        public const ushort FRAME_NACK = 3;
        public const int HEADER_LENGTH = 8;
        public const int MAX_PAYLOAD_LENGTH = 0x10000;

        public const ushort NACK_NOT_FOUND = 1;
        public const ushort NACK_BUSY = 2;
        public const ushort NACK_OPERATION_FAILED = 3;
        public const ushort NACK_NOT_IMPLEMENTED = 4;
        public const ushort NACK_PARAMETER_UNKNOWN = 5;
        public const ushort NACK_COMMAND_CORRUPT = 6;
        public const ushort NACK_LIMIT_EXCEEDED = 7;
        public const ushort NACK_RECORDING_RUNNING = 8;
        public const ushort NACK_USB_IN_USE = 9;
        public const ushort NACK_WRONG_DEVICE = 10;

        private readonly ICommunicationChannel m_channel;
        // Separate locks: the online receive thread reads for its whole life while other threads
        // still send (e.g. the stop command).
        private readonly object m_readLock = new object();
        private readonly object m_writeLock = new object();

        public CommandChannel(ICommunicationChannel channel)
        {
            m_channel = channel;
        }

        public void open()
        {
            m_channel.open();
        }

        public void close()
        {
            m_channel.close();
        }

        public ICommunicationChannel getCommunicationChannel()
        {
            return m_channel;
        }

        public void writeInt(int cmd, uint value)
        {
            writeFrame(FRAME_PACKET, cmd, BitConverter.GetBytes(value), 0, 4);
        }

        public void write2Ints(int cmd, uint value1, uint value2)
        {
            byte[] payload = new byte[8];
            Array.Copy(BitConverter.GetBytes(value1), 0, payload, 0, 4);
            Array.Copy(BitConverter.GetBytes(value2), 0, payload, 4, 4);
            writeFrame(FRAME_PACKET, cmd, payload, 0, payload.Length);
        }

        public void writeIntAndString(int cmd, uint value, string text)
        {
            byte[] textBytes = Encoding.UTF8.GetBytes(text);
            byte[] payload = new byte[4 + textBytes.Length];
            Array.Copy(BitConverter.GetBytes(value), 0, payload, 0, 4);
            Array.Copy(textBytes, 0, payload, 4, textBytes.Length);
            writeFrame(FRAME_PACKET, cmd, payload, 0, payload.Length);
        }

        public void writeString(int cmd, string text)
        {
            byte[] payload = Encoding.UTF8.GetBytes(text);
            writeFrame(FRAME_PACKET, cmd, payload, 0, payload.Length);
        }

        public void writeByteArray(int cmd, byte[] data, int offset, ushort len)
        {
            writeFrame(FRAME_PACKET, cmd, data, offset, len);
        }

        /// <summary>
        /// Reads the payload of a reply, which must be of the expected reply type.
        /// </summary>
        public byte[] readByteArray(int expectedReplyType)
        {
            return readPacket(expectedReplyType);
        }

        public int readInt()
        {
            byte[] payload = readPacket(-1);
            if (payload.Length < 4)
            {
                throw new CommandCorruptException();
            }
            return BitConverter.ToInt32(payload, 0);
        }

        public string readString()
        {
            return Encoding.UTF8.GetString(readPacket(-1));
        }

        /// <summary>
        /// Waits for the acknowledgement of the last command; a negative one throws.
        /// </summary>
        public void readAck()
        {
            ushort code;
            byte[] payload;
            if (readFrame(out code, out payload) != FRAME_ACK)
            {
                throw new CommandCorruptException();
            }
        }

        private void writeFrame(ushort kind, int code, byte[] data, int offset, int len)
        {
            byte[] frame = new byte[HEADER_LENGTH + len];
            Array.Copy(BitConverter.GetBytes(kind), 0, frame, 0, 2);
            Array.Copy(BitConverter.GetBytes((ushort)code), 0, frame, 2, 2);
            Array.Copy(BitConverter.GetBytes((uint)len), 0, frame, 4, 4);
            Array.Copy(data, offset, frame, HEADER_LENGTH, len);
            lock (m_writeLock)
            {
                m_channel.write(frame, 0, frame.Length);
                m_channel.flush();
            }
        }

        /// <summary>
        /// Reads a PACKET frame; expectedReplyType -1 takes any reply type.
        /// </summary>
        private byte[] readPacket(int expectedReplyType)
        {
            ushort code;
            byte[] payload;
            if (readFrame(out code, out payload) != FRAME_PACKET || (expectedReplyType >= 0 && code != expectedReplyType))
            {
                throw new CommandCorruptException();
            }
            return payload;
        }

        private ushort readFrame(out ushort code, out byte[] payload)
        {
            ushort kind;
            lock (m_readLock)
            {
                // A fresh buffer: a transport that returns early leaves zeros, which no header has.
                byte[] header = new byte[HEADER_LENGTH];
                m_channel.read(header, 0, HEADER_LENGTH);
                kind = BitConverter.ToUInt16(header, 0);
                code = BitConverter.ToUInt16(header, 2);
                uint length = BitConverter.ToUInt32(header, 4);
                if (kind < FRAME_PACKET || kind > FRAME_NACK || length > MAX_PAYLOAD_LENGTH)
                {
                    throw new CommandCorruptException();
                }
                payload = new byte[length];
                if (length > 0)
                {
                    m_channel.read(payload, 0, (int)length);
                }
            }
            if (kind == FRAME_NACK)
            {
                throw nackException(code, Encoding.UTF8.GetString(payload));
            }
            return kind;
        }

        private static System.Exception nackException(ushort code, string message)
        {
            switch (code)
            {
                case NACK_NOT_FOUND: return new FileNotFoundException(message);
                case NACK_BUSY: return new DeviceNotReadyException(message);
                case NACK_NOT_IMPLEMENTED: return new CommandNotImplementedException();
                case NACK_PARAMETER_UNKNOWN: return new ParameterUnknownException();
                case NACK_COMMAND_CORRUPT: return new CommandCorruptException();
                case NACK_LIMIT_EXCEEDED: return new LimitExceededException(message);
                case NACK_RECORDING_RUNNING: return new RecordingRunningException();
                case NACK_USB_IN_USE: return new USBInUseException();
                case NACK_WRONG_DEVICE: return new WrongDeviceException(message);
                default: return new OperationFailedException();
            }
        }
    }
}
