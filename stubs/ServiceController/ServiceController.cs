// Stand-in for System.ServiceProcess.ServiceController and ServiceControllerStatus, which Mono on
// Linux does not implement (every member throws NotImplementedException). The settings screen and
// the installer build against it in place of the framework's System.ServiceProcess when the build
// is not on Windows. It holds only the members that they call and does the work through the
// service control manager's stand-in: the command processor that ComSpec names, with
// "sc query", "sc stop" and "sc start".
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4,
    }

    public class ServiceController
    {
        private readonly string name;
        // Read on first use and kept until Refresh, as the framework's class does.
        private ServiceControllerStatus? status;

        public ServiceController(string name)
        {
            this.name = name;
        }

        /// <summary>machineName is "." (this machine) for every caller.</summary>
        public ServiceController(string name, string machineName) : this(name)
        {
        }

        /// <exception cref="InvalidOperationException">the service is not installed</exception>
        public string ServiceName
        {
            get
            {
                Sc("query");
                return name;
            }
        }

        /// <exception cref="InvalidOperationException">the service is not installed</exception>
        public ServiceControllerStatus Status
        {
            get
            {
                if (status == null)
                {
                    Match state = Regex.Match(Sc("query"), @"STATE\s*:\s*(\d+)");
                    status = (ServiceControllerStatus)int.Parse(state.Groups[1].Value);
                }
                return status.Value;
            }
        }

        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running; }
        }

        public void Refresh()
        {
            status = null;
        }

        public void Stop()
        {
            Sc("stop");
        }

        public void Start()
        {
            Sc("start");
        }

        /// <summary>Runs sc VERB "NAME" through the command processor; its output.</summary>
        /// <exception cref="InvalidOperationException">sc failed; the message is sc's error</exception>
        private string Sc(string verb)
        {
            ProcessStartInfo info = new ProcessStartInfo(Environment.GetEnvironmentVariable("ComSpec"),
                "/c sc " + verb + " \"" + name + "\"")
            {
                UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(error.Trim());
                }
                return output;
            }
        }
    }
}
