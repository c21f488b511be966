using System.Collections.Generic;

namespace Seldelio.Comm
{
	/// <summary>
	/// Process-wide set of flags shared by the program and the library; thread-safe, it is read on
	/// the receive thread and written on the UI thread.
	/// </summary>
	public class SensoWinMemoryCache
	{
		/// <summary>Set by the program while a stop measurement message is in progress</summary>
		public const string StopInProgress = "StopInProgress";

		public static readonly SensoWinMemoryCache Instance = new SensoWinMemoryCache();

		private readonly HashSet<string> m_keys = new HashSet<string>();

		public bool Contains(string key)
		{
			lock (m_keys)
			{
				return m_keys.Contains(key);
			}
		}

		public void Add(string key)
		{
			lock (m_keys)
			{
				m_keys.Add(key);
			}
		}

		public void Remove(string key)
		{
			lock (m_keys)
			{
				m_keys.Remove(key);
			}
		}
	}
}
