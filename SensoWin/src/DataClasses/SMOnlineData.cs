/*
 * Wraps the list of channels for online data; it starts as an empty list, and the setter throws
 * ArgumentException on null instead of storing it.
 */
using System;
using System.Collections.Generic;

namespace SensoWin.DataClasses
{
    [Serializable()]
    public class SMOnlineData : BasicDataClass
    {
        private List<Channel> m_channels = new List<Channel>();

        public List<Channel> channels
        {
            get
            {
                return m_channels;
            }
            set
            {
                if ( value != null )
                {
                    m_channels = value;
                }
                else
                {
                    throw new ArgumentException();
                }
            }
        }
    }
}
