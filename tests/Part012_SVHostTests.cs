/*
 * Runs the built host executable under mono as a child process. Each test feeds it one
 * length-prefixed message on standard input and checks the length-prefixed reply on standard
 * output. Frame builds the header and UTF-8 body, Run writes it (optionally split around a pause)
 * and closes input, and Unframe checks that the header matches the bytes that follow. The cases
 * cover usage text without the marker argument, version and error replies, reads across a pause,
 * and an autologin link that answers a temp file's content once and deletes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace Tests
{
    public class Part012_SVHostTests
    {
        /// <summary>
        /// Passed as the only argument; without it the host prints usage instead of reading a
        /// message.
        /// </summary>
        private const string Marker = "chrome-extension://abcdef/";

        private static string ExePath
        {
            // The executable must sit in the test assembly's output directory.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SVHost.exe"); }
        }

        // Starts the built program as the browser does: a 4-byte length, then the message, on standard input
        // (the first bytes, a pause, then the rest, when a first piece is given).
        private static byte[] Run(string argument, byte[] input, int firstPiece = 0)
        {
            var start = new ProcessStartInfo("mono", "\"" + ExePath + "\" " + argument)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            // Mono's path mapping lets Windows-style paths with backslashes and mixed case resolve
            // on other file systems.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                Stream stdin = process.StandardInput.BaseStream;
                int first = firstPiece > 0 ? firstPiece : input.Length;
                stdin.Write(input, 0, first);
                // Flushing before the pause makes the first piece reach the child on its own, so
                // the host has to read again for the rest.
                stdin.Flush();
                if (first < input.Length)
                {
                    System.Threading.Thread.Sleep(300);
                    stdin.Write(input, first, input.Length - first);
                }
                // Closing input signals end of data. Output is read to the end before WaitForExit
                // so a full pipe cannot stall the child.
                stdin.Close();
                var output = new MemoryStream();
                process.StandardOutput.BaseStream.CopyTo(output);
                process.WaitForExit();
                return output.ToArray();
            }
        }

        private static byte[] Frame(string message)
        {
            byte[] body = Encoding.UTF8.GetBytes(message);
            var framed = new MemoryStream();
            // BitConverter uses machine byte order; on little-endian machines a 40-byte body gives
            // the header 28 00 00 00.
            framed.Write(BitConverter.GetBytes(body.Length), 0, 4);
            framed.Write(body, 0, body.Length);
            return framed.ToArray();
        }

        private static string Unframe(byte[] reply)
        {
            Assert.True(reply.Length >= 4);
            int length = BitConverter.ToInt32(reply, 0);
            // Fails unless the output is exactly one message with nothing after it.
            Assert.Equal(reply.Length - 4, length);
            return Encoding.UTF8.GetString(reply, 4, length);
        }

        [Fact]
        public void WithoutBrowserMarkerPrintsUsageAndReadsNothing()
        {
            string output = Encoding.UTF8.GetString(Run("", Frame("{\"context\":{},\"data\":{\"req\":\"info\"}}")));
            Assert.Equal("This is a Chrome Native Messaging Host application", output.Trim());
        }

        [Fact]
        public void InfoRequestAnswersVersion()
        {
            string reply = Unframe(Run(Marker, Frame("{\"context\":{\"id\":1},\"data\":{\"req\":\"info\"}}")));
            Assert.Equal("{\"context\":{\"app\":\"Smart View\"},\"data\":{\"ver\":\"11.1.2.5.720\"}}", reply);
        }

        [Fact]
        public void UnknownOrMalformedRequestAnswersError()
        {
            Assert.Contains("\"error\":\"command not supported\"",
                Unframe(Run(Marker, Frame("{\"context\":{},\"data\":{\"req\":\"other\"}}"))));
            Assert.Contains("\"error\":\"bad message format\"",
                Unframe(Run(Marker, Frame("{\"context\":{},\"data\":\"info\"}"))));
        }

        [Fact]
        public void MessageArrivingInTwoPiecesIsReadWhole()
        {
            // The body exceeds 65536 bytes, so a reply proves the host joined both halves.
            string padding = new string('x', 70000);
            byte[] framed = Frame("{\"context\":{\"pad\":\"" + padding + "\"},\"data\":{\"req\":\"info\"}}");
            Assert.Contains("\"ver\":\"11.1.2.5.720\"", Unframe(Run(Marker, framed, framed.Length / 2)));
            // The length header itself split in two.
            Assert.Contains("\"ver\":\"11.1.2.5.720\"", Unframe(Run(Marker, framed, 2)));
        }

        [Fact]
        public void AutologinLinkAnswersFileContentOnceAndRemovesIt()
        {
            string name = "svhost_test_" + Guid.NewGuid().ToString("N");
            string file = Path.Combine(Path.GetTempPath(), name + ".tmp");
            // The file content is UTF-16LE without a byte order mark.
            File.WriteAllBytes(file, Encoding.Unicode.GetBytes("{\"user\":\"u1\"}"));

            // A link of a double backslash plus name maps to the temp directory file name +
            // ".tmp".
            string reply = Unframe(Run(Marker, Frame("{\"link\":\"\\\\" + name + "\"}")));
            // JSON content is inserted unquoted as the data object, followed by a space before the
            // closing brace. Plain text, as in the next case, is quoted instead.
            Assert.Equal("{\"status\":\"ok\",\"data\":{\"user\":\"u1\"} }", reply);
            Assert.False(File.Exists(file));

            File.WriteAllBytes(file, Encoding.Unicode.GetBytes("plain"));
            // A bare JSON string is accepted as the link too.
            reply = Unframe(Run(Marker, Frame("\"\\\\" + name + "\"")));
            Assert.Equal("{\"status\":\"ok\",\"data\":\"plain\"}", reply);
            Assert.False(File.Exists(file));

            // After the file is gone, the reply is an empty message with length 0.
            Assert.Equal("", Unframe(Run(Marker, Frame("{\"link\":\"\\\\" + name + "\"}"))));
        }

        [Fact]
        public void AutologinReplyEscapesQuotesBackslashesAndNewlines()
        {
            string name = "svhost_test_" + Guid.NewGuid().ToString("N");
            File.WriteAllBytes(Path.Combine(Path.GetTempPath(), name + ".tmp"),
                Encoding.Unicode.GetBytes("user \"ann\" at C:\\Users\\ann\nline 2"));
            // Quote, backslash and newline come back escaped as \", \\ and \n.
            Assert.Equal("{\"status\":\"ok\",\"data\":\"user \\\"ann\\\" at C:\\\\Users\\\\ann\\nline 2\"}",
                Unframe(Run(Marker, Frame("{\"link\":\"\\\\" + name + "\"}"))));
        }
    }
}
