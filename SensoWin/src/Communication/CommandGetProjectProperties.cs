/*
 * Reads the project properties of one slot. The slot number is sent as a parameter byte, and the
 * second reply, of the converter's fixed stream length, is converted into a ProjectProperties
 * object.
 */
using System;

namespace SensoWin.Communication
{
    public class CommandGetProjectProperties : SMECommand
    {
        private class InternalResponseHandler : GetResponseHandler
        {
            public SensoWin.DataClasses.ProjectProperties m_properties;

            public InternalResponseHandler()
                : base(10)
            { }

            public override uint GetSecondSeqLen()
            {
                return (uint)ProjectPropertiesConverter.streamLength;
            }

            public override ConnectionStatus HandleSecondSeq(byte[] seq)
            {
                // Any exception from the conversion becomes a connection error, and m_properties
                // stays null unless an earlier call succeeded.
                try
                {
                    m_properties = ProjectPropertiesConverter.ConvertToProperties(seq);
                    return ConnectionStatus.OK;
                }
                catch (Exception)
                {
                    return ConnectionStatus.CONNECTION_ERROR;
                }
            }
        }

        public CommandGetProjectProperties(int selectedSlot)
            : base(new byte[] { 0x41, 0x00, 0x02, 0x43 }, new InternalResponseHandler())
        {
            // The slot is sent as an ASCII digit, so slot 3 becomes the byte '3'.
            parameterData.Add((byte)(selectedSlot + '0'));
        }

        public SensoWin.DataClasses.ProjectProperties properties
        {
            get { return ((InternalResponseHandler)responseHandler).m_properties; }
        }
    }
}
