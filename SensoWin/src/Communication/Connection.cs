/*
 * Abstract base for device connections. It holds the connected, receiving and stop-sent flags, and
 * its default Open, Receive and SendLanguageFile report CONNECTION_ERROR until a subclass
 * overrides them. A static status channel shared by all connections tracks the latest message,
 * builds up progress dots and numbers each notification. Stop sends the stop sequence at most once
 * while receiving, then clears both receive flags under a lock. The finalizer closes any
 * connection still open.
 */
using System;
using System.Windows.Forms;

namespace SensoWin.Communication
{
	public abstract class Connection
	{
		protected bool m_isConnected;
		protected bool m_isReceiving;
        /// <summary>
        /// When already true, Stop skips SendStopSequence. Stop resets it to false each time it
        /// ends receiving.
        /// </summary>
        protected bool m_hasSentStopSeq;

		//static members
		public delegate void OnOnlineStatusMessageHandler(string status, uint counter);
		/// <summary>
		/// Static event shared by every connection. It receives the current text and a running
		/// counter.
		/// </summary>
		public static event OnOnlineStatusMessageHandler OnOnlineStatusMessage = null;
        static private string lastOnlineStatusMessage = "";
        static private uint OnlineStatusMessageCounter=0;

		//destructor
		~Connection()
		{
			if(IsConnected())
			{
				Close();
			}
		}

		//static method
		public static void OnlineStatusMessage(string status)
		{
			// Any text other than a single "." replaces the message. A "." is appended to build a
			// progress indicator.
			if(status != ".")
			{
				lastOnlineStatusMessage = status;
			}
			else
			{
				lastOnlineStatusMessage += status;
				int ix = 0;
				if(lastOnlineStatusMessage.Length > 6)
				{
					// Six dots after at least two characters cut the message back to its text, so
					// the dots cycle. "Wait......" becomes "Wait". A message made only of dots has
					// its run at index 0 and is not cut.
					if((ix = lastOnlineStatusMessage.IndexOf("......")) > 1)
					{
						lastOnlineStatusMessage = lastOnlineStatusMessage.Remove(ix);
					}
				}
			}
			if(OnOnlineStatusMessage!=null)
			{
				// Pre-increment, so the first notification carries 1.
				OnOnlineStatusMessage(lastOnlineStatusMessage, ++OnlineStatusMessageCounter);
			}
		}

		//methods
		virtual public ConnectionStatus Open(DeviceInfo deviceInfo, uint expectedTransmissionRate) 
		{
			return ConnectionStatus.CONNECTION_ERROR;
		}
		virtual public void Close() {}
		virtual protected ConnectionStatus Receive(ResponseHandler responseHandler) { return ConnectionStatus.CONNECTION_ERROR; }
        virtual public ConnectionStatus SendLanguageFile(string filePath) { return ConnectionStatus.CONNECTION_ERROR; }
		public bool IsConnected()
		{
			return m_isConnected;
		}
		public bool IsReceiving()
		{
			return m_isReceiving;
		}
		virtual public void SendStopSequence() { }
		public void Stop()
		{
			// Locking on the instance keeps concurrent Stop calls from both sending the stop
			// sequence.
			System.Threading.Monitor.Enter(this);
			try
			{
			if(IsReceiving())
			{
                if (!m_hasSentStopSeq)
                {
                    SendStopSequence();
                }
                m_hasSentStopSeq = false;
                m_isReceiving = false;
			}
			}
			finally
			{
			System.Threading.Monitor.Exit(this);
			}
		}
    }
}
