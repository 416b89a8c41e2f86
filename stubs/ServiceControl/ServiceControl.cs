// Stand-in for the Windows service control manager, which this machine lacks (mono-service
// drops the trailing separator of ApplicationBase that the service's paths need).
// Usage: mono ServiceControl.exe <service exe>
// Starts the service the way the SCM does: in an AppDomain whose ApplicationBase is the exe's
// folder with a trailing separator and whose config is <exe>.config, it runs the exe's Main,
// takes the services handed to ServiceBase.Run and calls their OnStart. On SIGTERM or SIGINT
// (the command-processor stand-in's "sc stop" or "sc delete") it calls OnStop and exits.
using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using Mono.Unix;
using Mono.Unix.Native;

namespace ServiceControl
{
    public class ServiceRunner : MarshalByRefObject
    {
        private ServiceBase[] services = new ServiceBase[0];

        public void Start(string exe)
        {
            // ServiceBase.Run hands its services to this delegate instead of printing the mono-service hint.
            FieldInfo hook = typeof(ServiceBase).GetField("RunService", BindingFlags.Static | BindingFlags.NonPublic);
            hook.SetValue(null, Delegate.CreateDelegate(hook.FieldType, this, "Register"));
            AppDomain.CurrentDomain.ExecuteAssembly(exe);
            foreach (ServiceBase service in services)
            {
                Invoke(service, "OnStart", new object[] { new string[0] });
            }
        }

        public void Register(ServiceBase[] services)
        {
            this.services = services;
        }

        public void Stop()
        {
            foreach (ServiceBase service in services)
            {
                Invoke(service, "OnStop", new object[0]);
            }
        }

        private static void Invoke(ServiceBase service, string name, object[] args)
        {
            typeof(ServiceBase).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string exe = Path.GetFullPath(args[0]);
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Path.GetDirectoryName(exe) + Path.DirectorySeparatorChar;
            setup.ConfigurationFile = exe + ".config";
            AppDomain domain = AppDomain.CreateDomain(Path.GetFileName(exe), null, setup);
            ServiceRunner runner = (ServiceRunner)domain.CreateInstanceFromAndUnwrap(
                typeof(ServiceRunner).Assembly.Location, typeof(ServiceRunner).FullName);
            runner.Start(exe);
            Console.WriteLine("started " + exe);

            UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) });
            runner.Stop();
            Console.WriteLine("stopped " + exe);
            return 0;
        }
    }
}
