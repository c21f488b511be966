/*
 * Writes 1600 lines from 8 parallel threads through SimpleLogger into a file and checks that every
 * line arrived whole.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Seldelio.Comm.intern;
using Xunit;

namespace Tests
{
    public class SimpleLoggerTests
    {
        [Fact]
        public void FileLogKeepsLinesWrittenFromManyThreadsWhole()
        {
            string path = Path.GetTempFileName();
            SimpleLogger.init(simpleLoggerOutput.FILE, path);
            try
            {
                Parallel.For(0, 8, t =>
                {
                    for (int i = 0; i < 200; i++)
                        SimpleLogger.log.WriteLine("thread {0} line {1} {2}", t, i, new string('x', 50));
                });
            }
            finally
            {
                // Resetting the output to NULL in finally ends file logging even if the writes
                // throw.
                SimpleLogger.init(simpleLoggerOutput.NULL, null);
            }
            string[] lines;
            // FileShare.ReadWrite lets the test read while the logger may still hold the file
            // open.
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                lines = reader.ReadToEnd().Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(1600, lines.Length);
            // 8 × 200 gives 1600. A line split or merged by interleaved writes would change the
            // count or not end in the 50 x's. The trailing \r of CRLF endings is trimmed first.
            Assert.All(lines, l => Assert.EndsWith(new string('x', 50), l.TrimEnd('\r')));
        }
    }
}
