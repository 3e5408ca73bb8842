/*
 * Runs as a browser native messaging host: it reads one length-prefixed UTF-8 JSON message from
 * standard input, sends one reply and exits. Main acts only when a command-line argument contains
 * one of the browser markers; otherwise it prints a notice. ReadFromChrome parses the message, and
 * when the parsed object has a "context" key, ProcessGenericMessage answers it. Any other message
 * is taken to name a file in the temp folder, whose text is wrapped in a status/data JSON reply
 * before the file is deleted. Every reply goes out through WriteToChrome with a 4-byte length
 * prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Web.Script.Serialization;
using System.Web;

namespace SVHost
{
    class Program
    {
        /// <summary>
        /// Trimmed from both ends of the extracted feed, so a quoted JSON string value comes back
        /// without its quotes.
        /// </summary>
        static readonly char[] CHROME_PARAM_DELIM = { '\"' };
        /// <summary>
        /// Each message is framed by a 4-byte length, converted with BitConverter in the machine's
        /// native byte order.
        /// </summary>
        private const Int32 SIZE_OF_CHROME_LENGTH_FIELD = 4;
        private const Int32 CHROME_NMH_ARG_COUNT = 2;
        private const string CHROME_NMH_MARKER = "chrome-extension://";
        private const string MOZILLA_NMH_MARKER = "svwe@oracle.com";
        private const string BACK_SLASH = "\\"; 
        private const string TMP_FILE_EXT = ".tmp";

        static void Main(string[] args)
        {
            if (!ProcessChromeRequest(args)) 
            {
                Console.WriteLine("This is a Chrome Native Messaging Host application");
            }
        }

        /// <summary>
        /// Returns true whenever a marker is found, even if parsing failed or no file matched; in
        /// that case the reply has an empty body, sent as a zero length prefix with no payload.
        /// </summary>
        static private bool ProcessChromeRequest(string[] args)
        {
            bool fGoogleChromeFormat = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].Contains(CHROME_NMH_MARKER) || args[i].Contains(MOZILLA_NMH_MARKER))
                {
                    // this is a browser Native Messaging Host request
                    fGoogleChromeFormat = true;
                    break;
                }
            }
            if (fGoogleChromeFormat)
            {
                bool fFileFormat = false;
                object msgFromBrowser = null;
                string fileName = ReadFromChrome(ref fFileFormat, ref msgFromBrowser);

                // A true result means ProcessGenericMessage has already written its reply, so this
                // branch must not write a second one.
                if (!ProcessGenericMessage(msgFromBrowser))
                {
                    // not a generic message - assume it is an autologin message
                    StringBuilder sb = new StringBuilder();
                    // The file reference must begin with a backslash; the text after it is a base
                    // name that is resolved inside the temp folder.
                    if (fileName.StartsWith(BACK_SLASH, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // test for ad hoc file on windows
                        string tmpFileName = ResolveTempFile(fileName.Substring(BACK_SLASH.Length));
                        if (tmpFileName != null && File.Exists(tmpFileName))
                        {
                            //Read from temp file
                            try
                            {
                                // The temp file is decoded as UTF-16 little-endian
                                // (Encoding.Unicode), not as UTF-8 like the stdin message.
                                string fileContent = Encoding.Unicode.GetString(File.ReadAllBytes(tmpFileName));
                                // When the request used the "link" form and the content starts
                                // like a JSON object, it is embedded raw as the data value;
                                // otherwise it is escaped and quoted as a string.
                                if (fFileFormat && fileContent.StartsWith("{"))
                                {
                                    sb.AppendFormat("{{\"status\":\"ok\",\"data\":{0} }}", fileContent);
                                }
                                else
                                {
                                    sb.AppendFormat("{{\"status\":\"ok\",\"data\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(fileContent));
                                }
                            }
                            catch (Exception e)
                            {
                                sb.AppendFormat("{{\"status\":\"error\",\"data\":\"{0}\"}}", HttpUtility.JavaScriptStringEncode(e.Message));
                                Trace.WriteLine("Failed to read native message data: " + e.Message);
                                Trace.WriteLine(e.StackTrace);
                            }
                            // Deletion is attempted after both a successful and a failed read, and
                            // any error it raises is ignored.
                            try
                            {
                                //Delete temp file
                                File.Delete(tmpFileName);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        // do nothing as we dont recognize the file location
                        Trace.WriteLine("Failed to process native message request");
                    }
                    WriteToChrome(sb.ToString());
                }
            }

            return fGoogleChromeFormat;
        }

        /// <summary>
        /// Builds temp folder plus name plus ".tmp", normalizes the path, and returns null if the
        /// result falls outside the temp folder. For example, a name of "..\x" resolves to the
        /// parent folder and yields null. Any path exception also yields null.
        /// </summary>
        private static string ResolveTempFile(string name)
        {
            try
            {
                string tempDir = Path.GetFullPath(Path.GetTempPath());
                string separator = Path.DirectorySeparatorChar.ToString();
                // The trailing separator makes the prefix test compare whole folder names, so a
                // sibling folder such as "Temp2" does not count as being inside "Temp".
                if (!tempDir.EndsWith(separator, StringComparison.Ordinal))
                {
                    tempDir += separator;
                }
                string fullPath = Path.GetFullPath(tempDir + name + TMP_FILE_EXT);
                return fullPath.StartsWith(tempDir, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the file reference taken from the message. It sets fFileFormat when a "link" key
        /// appears, and stores the parsed object in messageFromBrowser only when that object has a
        /// "context" key.
        /// </summary>
        private static string ReadFromChrome(ref bool fFileFormat, ref object messageFromBrowser)
        {
            string strFeed;
            try
            {
                using (Stream stdin = Console.OpenStandardInput())
                {
                    byte[] bytes = new byte[SIZE_OF_CHROME_LENGTH_FIELD];
                    // Stream.Read may return fewer bytes than requested, so the loop runs until
                    // the field is full or the stream ends.
                    for (int read = 0, n; read < SIZE_OF_CHROME_LENGTH_FIELD && (n = stdin.Read(bytes, read, SIZE_OF_CHROME_LENGTH_FIELD - read)) > 0; read += n) { }
                    int length = BitConverter.ToInt32(bytes, 0);

                    bytes = new byte[length];
                    for (int read = 0, n; read < length && (n = stdin.Read(bytes, read, length - read)) > 0; read += n) { }
                    strFeed = Encoding.UTF8.GetString(bytes);
                }
            }
            catch (Exception)
            {
                // Any read failure leaves an empty feed, which then fails to deserialize and
                // yields an empty file name.
                strFeed = string.Empty;
            }

            try
            {
                JavaScriptSerializer ser = new JavaScriptSerializer();
                dynamic mfb = ser.DeserializeObject(strFeed);
                // fails when the message carries no context
                object context = mfb["context"];
                messageFromBrowser = mfb;
            }
            catch (Exception)
            {
                Trace.WriteLine("Smart View's NMH failed to process message from browser - switching to default.");
            }

            // This is a text search, not JSON parsing: it takes everything after the first "link":
            // up to, but not including, the final character. For {"link":"x"} that gives "x",
            // which the trim below turns into x.
            int index = strFeed.IndexOf("\"link\":");
            if (index > -1)
            {
                fFileFormat = true;
                strFeed = strFeed.Substring(index + "\"link\":".Length,
                    strFeed.Length - index - "\"link\":".Length - 1);
            }
            // Without a link key, the whole feed is returned with its outer quotes trimmed.
            return strFeed.Trim(CHROME_PARAM_DELIM);
        }

        static private void WriteToChrome(string output)
        {
            // output.Length counts UTF-16 characters, so this can differ from the UTF-8 byte count
            // actually sent.
            Trace.WriteLine("Native message response length: " + output.Length);
            try
            {
                using (Stream stdout = Console.OpenStandardOutput())
                {
                    var bytes = Encoding.UTF8.GetBytes(output);
                    // The prefix is the UTF-8 byte count of the body, written before the body
                    // itself; write errors are ignored.
                    stdout.Write(BitConverter.GetBytes(bytes.Length), 0, SIZE_OF_CHROME_LENGTH_FIELD);
                    stdout.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Each non-null message gets exactly one reply, which always carries the context object
        /// plus either a data payload or an error.
        /// </summary>
        static bool ProcessGenericMessage(object msg)
        {
            bool fProcessed = msg != null;

            if (fProcessed)
            {
                Dictionary<string, object> context = new Dictionary<string, object>();
                context.Add("app", "Smart View");
                Dictionary<string, object> rmsg = new Dictionary<string, object>();
                rmsg.Add("context", context);

                try
                {
                    // The casts expect "data" to be a JSON object with a "req" member; a missing
                    // key or any other shape throws and produces the bad-format error.
                    string action = ((Dictionary<string, object>)((Dictionary<string, object>)msg)["data"])["req"].ToString();
                    if (action == "info")
                    {
                        Dictionary<string, object> payload = new Dictionary<string, object>();
                        payload.Add("ver", "11.1.2.5.720");
                        rmsg.Add("data", payload);
                    }
                    else
                    {
                        rmsg.Add("error", "command not supported");
                    }
                }
                catch (Exception)
                {
                    rmsg.Add("error", "bad message format");
                }

                StringBuilder sb = new StringBuilder();
                JavaScriptSerializer ser = new JavaScriptSerializer();
                ser.Serialize(rmsg, sb);
                WriteToChrome(sb.ToString());
            }

            return fProcessed;
        }
    }
}
