/*
 * Builds the command that writes project properties into a device slot. It sends a header carrying
 * the payload length, then a slot digit and the converted property stream, and SetResponseHandler
 * checks the answer.
 */
using System.Collections.Generic;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.Communication
{
    public class CommandSetProjectProperties: SMECommand
    {
        /// <summary>
        /// The length field is the property stream length plus 2, split into big-endian high and
        /// low bytes.
        /// </summary>
        public CommandSetProjectProperties(int selectedSlot, ProjectProperties properties)
            : base(new byte[] { (byte)'A', (byte)(((ProjectPropertiesConverter.streamLength+2)>>8)&0xff), (byte)((ProjectPropertiesConverter.streamLength + 2)&0xff), (byte)'D' }, new SetResponseHandler())
        {
            // The slot is sent as an ASCII digit, so slot 3 becomes '3'.
            parameterData.Add((byte)(selectedSlot + '0'));

            parameterData.AddRange(ProjectPropertiesConverter.ConvertToStream(properties));

        }
    }
}
