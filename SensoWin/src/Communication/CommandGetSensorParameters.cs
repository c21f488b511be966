/*
 * Reads the sensor parameters. The command sends no parameter bytes, and the handler expects a
 * second reply of SensorParametersConverter.streamLength bytes, which it converts from offset 0
 * into the object exposed by parameters.
 */
using System;
using System.Text;

namespace SensoWin.Communication
{
    public class CommandGetSensorParameters : SMECommand
    {
        private class InternalResponseHandler : GetResponseHandler
        {
            public SensorParameters m_parameters;

            public InternalResponseHandler()
                : base(10)
            { }

            public override uint GetSecondSeqLen()
            {
                return (uint)SensorParametersConverter.streamLength;
            }

            public override ConnectionStatus HandleSecondSeq(byte[] seq)
            {
                // A failed conversion becomes a connection error, and parameters stays null unless
                // an earlier conversion succeeded.
                try
                {
                    m_parameters = SensorParametersConverter.Convert(seq, 0);
                    return ConnectionStatus.OK;
                }
                catch (Exception)
                {
                    return ConnectionStatus.CONNECTION_ERROR;
                }
            }
        }

        public CommandGetSensorParameters()
            : base(new byte[] { 0x41, 0x00, 0x01, 0x49  }, new InternalResponseHandler())
        { }

        public SensorParameters parameters
        {
            get { return ((InternalResponseHandler)responseHandler).m_parameters; }
        }
    }
}
