using System;
using System.IO;

namespace Seldelio.Comm.intern
{
	/// <summary>
	/// Log of the library (and the program). log is never null and may be written from any thread;
	/// it goes to the console until init chooses another destination.
	/// </summary>
	public static class SimpleLogger
	{
		private static TextWriter m_log = TextWriter.Synchronized(Console.Out);

		public static TextWriter log
		{
			get { return m_log; }
		}

		/// <summary>
		/// Chooses where the log is written; path is the log file for simpleLoggerOutput.FILE (appended).
		/// </summary>
		public static void init(simpleLoggerOutput output, string path)
		{
			TextWriter writer;
			switch (output)
			{
				case simpleLoggerOutput.FILE:
					writer = new StreamWriter(path, true);
					((StreamWriter)writer).AutoFlush = true;
					break;
				case simpleLoggerOutput.NULL:
					writer = TextWriter.Null;
					break;
				case simpleLoggerOutput.EXT_CONSOLE:
					writer = Console.Error;
					break;
				default:
					writer = Console.Out;
					break;
			}
			// A previous log file is left open (auto-flushed): other threads may still hold it.
			m_log = TextWriter.Synchronized(writer);
		}
	}
}
