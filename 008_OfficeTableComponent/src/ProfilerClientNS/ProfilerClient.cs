/*
 * Wraps a profiler COM object so code can record timed entries. Creating an instance opens a node
 * named after the calling method, and disposing it closes the node with the elapsed milliseconds.
 * The session data and the State value are static and shared by all instances; each instance keeps
 * only its own node ID and start time. The first constructor call, or StartProfiling, runs Init,
 * which creates the COM object, registers the process and writes a version node. If Init throws,
 * the state becomes COMError and later calls record nothing.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Profiler;
using Microsoft.Win32;


namespace ProfilerClientNS
{
    internal class ProfilerClient : IDisposable
    {
        /// <summary>
        /// state values
        /// </summary>
        public enum State
        {
            Undefined, Inactive, Active, Stopped, FileClosed, ErrorOpenFile, COMError
        }
        /// <summary>
        /// Profiling session ID. assinged by the ProfilerCOM. Required to
        /// associate transaction to a session.
        /// </summary>
        private static string m_clientId;

        /// <summary>
        /// client name: assinged by the ProfilerCOM.
        /// </summary>
        private static string m_clientName = "Undefined";
        /// <summary>
        /// Tells whether the profiling is enabled.
        /// </summary>
        private static State m_state;

        /// <summary>
        /// instance of ProfilerCOM component.
        /// </summary>
        private static ProfilerImpl m_cpi;

        /// <summary>
        /// ID of the opened profile node.
        /// </summary>
        private long m_entryId;

        /// <summary>
        /// Time when enty into this client.
        /// </summary>
        private DateTime m_Time;
        /// <summary>
        /// Stays true while this instance has no open node. The first constructor clears it after
        /// opening a node, and Dispose sets it again, so a second Dispose does nothing.
        /// </summary>
        private bool m_bNoCloseTag = true;
        /// <summary>
        /// With no arguments, params gives an empty array rather than null, so the
        /// OpenProfileNodeArg branch is taken unless null is passed explicitly.
        /// </summary>
        public ProfilerClient(params object[] args)
        {
            if (m_state == State.Undefined)
            {
                Init();
            }
            if (m_state == State.Active)
            {
                string strSourceFile = "unavailable";
                Int64 lSourceLine = -1;
                StackTrace st = new StackTrace(true);
                // Frame 0 is this constructor; frame 1 is the method that created the instance.
                StackFrame sf = st.GetFrame(1);
                // The file name and line are available only when debug symbols are present;
                // otherwise "unavailable" and -1 are sent.
                if (sf.GetFileName() != null)
                {
                    strSourceFile = sf.GetFileName();
                    lSourceLine = sf.GetFileLineNumber();
                }

                // A caller that is itself a constructor is reported as Namespace.Class.Class
                // instead of ending in .ctor.
                string sClassMethodName = sf.GetMethod().ReflectedType.FullName + "." + (sf.GetMethod().Name==".ctor"?sf.GetMethod().ReflectedType.Name:sf.GetMethod().Name);

                if (args != null)//Method with arguments
                {
                    m_entryId = m_cpi.OpenProfileNodeArg(m_clientId, sClassMethodName,
                        m_clientName, strSourceFile, lSourceLine, args);
                }
                else
                {
                    m_entryId = m_cpi.OpenProfileNode(m_clientId, sClassMethodName,
                        m_clientName, strSourceFile, lSourceLine);
                }

                // The start time is taken after the COM call, so opening the node is not counted
                // in the duration.
                m_Time = DateTime.UtcNow;
                m_bNoCloseTag = false;
            }

        }

        /// <summary>
        /// Constructor
        /// called by the profilled client or a wrapper
        /// </summary>
        /// <param name="level">Log level</param>
        /// <param name="strMessage">Message</param>
        public ProfilerClient(int level, ref string strMessage)
        {
            if (m_state == State.Undefined)
            {
                Init();
            }
            // Writes a single message node with no source location; m_bNoCloseTag stays true, so
            // Dispose closes nothing for this instance.
            if (m_state == State.Active)
            {
                string strSourceFile = "unknown";
                string[,] argStr = new string[1, 2] { { "", "" } };
                m_cpi.OpenProfileNodeStr(m_clientId, m_clientName, strSourceFile,
                    argStr, true, strMessage);
            }
        }

        public void Dispose()
        {
            if(m_bNoCloseTag==false)
            {
                EndOfMethod();
                m_bNoCloseTag = true;
            }
        }

        /// <summary>
        /// Does nothing unless profiling is active and this instance opened a node; the duration is
        /// measured in UTC from m_Time.
        /// </summary>
        public void EndOfMethod(string text="")
        {
            if (m_state == State.Active&&m_bNoCloseTag==false)
            {
                m_cpi.CloseProfileNode(
                 m_entryId,
                 (long)(DateTime.UtcNow - m_Time).TotalMilliseconds,text
                 );
            }
        }

        private void CloseFile()
        {
            m_cpi.CloseFile(m_clientId);
            m_state = State.FileClosed;
        }

        private static void WriteVersionInfo()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var version = assembly.GetName().Version;
            string[,] argStr = new string[1, 2] { { "assembly_version", version.ToString() } };
            m_cpi.OpenProfileNodeStr(m_clientId, m_clientName, "version_info",
                argStr, true, "");
        }

        private static void Init()
        {
            try
            {
                m_cpi = new ProfilerImpl();
                // assisting the client identifier
                int processId = Process.GetCurrentProcess().Id;
                // The 64-bit FILETIME start time is split into its high and low 32-bit halves and
                // passed to Init together with the process ID.
                long processStartTime = Process.GetCurrentProcess().StartTime.ToFileTimeUtc();

                // retrieve the version info of the executing assembly
                var assembly = Assembly.GetExecutingAssembly();
                m_clientName = assembly.GetName().Name;

                m_clientId = m_cpi.Init(m_clientName, processId,
                    (int)(processStartTime >> 32), (int)(processStartTime),
                    1);
                m_state = State.Active;
                // WriteVersionInfo needs m_clientId, so it runs only after Init has returned it.
                WriteVersionInfo();
            }
            catch (Exception )
            {
                m_state = State.COMError;
            }
        }

        /// <summary>
        /// start profiling calls
        /// </summary>
        public static void StartProfiling()
        {
            // From Undefined or Inactive this runs Init and returns; from Stopped it resumes and
            // logs a "started" node; COMError and FileClosed leave the state unchanged.
            if (m_state != State.Active)
            {
                if (m_state == State.Undefined || m_state == State.Inactive)
                {
                    Init();
                    return;
                }
                if (m_state == State.Stopped)
                {
                    m_cpi.ResumeProfiling(m_clientId);
                    string[,] argStr = new string[1, 2] { { "", "" } };
                    m_cpi.OpenProfileNodeStr(m_clientId, m_clientName, "started",
                        argStr, true, "");
                    m_state = State.Active;
                }
            }
        }

        /// <summary>
        /// stop profile calls
        /// </summary>
        public static void StopProfiling()
        {
            if (m_state == State.Active)
            {
                // The "stopped" marker is written before StopProfiling is called on the COM
                // object.
                string[,] argStr = new string[1, 2] { { "", "" } };
                m_cpi.OpenProfileNodeStr(m_clientId, m_clientName, "stopped",
                    argStr, true, "");
                m_cpi.StopProfiling(m_clientId);
                m_state = State.Stopped;
            }
        }

        /// <summary>
        /// check if profiling for this session was enabled.
        /// </summary>
        /// <returns></returns>
        public static bool IsEnabled()
        {
            // Relies on m_cpi having been created by Init.
            return m_cpi.IsEnabled(m_clientId);
        }

        /// <summary>
        /// Reads the string value Profile. A "0", a missing key, or a failed read or cast all leave
        /// "0" and turn profiling off. A missing value, which reads as null, or any other string
        /// makes the state Active.
        /// </summary>
        private static bool GetProfilingEnabled()
        {
            string RegValue = "0";
            try
            {
                RegistryKey rgKey =
                    Registry.CurrentUser.OpenSubKey(
                    "Software\\Hyperion Solutions\\HyperionSmartView\\Options"
                    );

                if (rgKey != null)
                {
                    RegValue = (string)rgKey.GetValue("Profile");
                }
            }
            catch (Exception )
            {
            }
            if (RegValue != null && RegValue.CompareTo("0") == 0)
            {
                // Turning profiling off from Active gives Stopped, so StartProfiling can resume.
                // Any other state, COMError included, becomes Inactive, so StartProfiling runs
                // Init again.
                if (m_state == State.Active)
                {
                    m_state = State.Stopped;

                }
                else //FileClosed
                {
                    m_state = State.Inactive;
                }
                return false;
            }
            // Turning profiling on sets Active directly without running Init, so m_cpi must
            // already exist.
            m_state = State.Active;
            return true;
        }
    }
}
