// Stand-in for Windows Installer running the custom action of 001_CustomAction, which this
// machine lacks (Mono's installutil passes no /key=value options).
// Usage: mono InstallerHost.exe /dir=<install folder>/ /PORTNUMBER=<port> [/u]
// Install: calls CustomAction.Install; on an exception it prints the message, calls Rollback
// and exits 1. With /u it calls Uninstall.
using System;
using System.Collections;
using System.Configuration.Install;

namespace InstallerHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            CustomAction.CustomAction action = new CustomAction.CustomAction();
            action.Context = new InstallContext();
            bool uninstall = false;
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (arg == "/u")
                {
                    uninstall = true;
                }
                else if (arg.StartsWith("/") && eq > 0)
                {
                    action.Context.Parameters[arg.Substring(1, eq - 1)] = arg.Substring(eq + 1);
                }
            }

            IDictionary state = new Hashtable();
            try
            {
                if (uninstall)
                {
                    action.Uninstall(state);
                }
                else
                {
                    action.Install(state);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                if (!uninstall)
                {
                    action.Rollback(state);
                }
                return 1;
            }
            return 0;
        }
    }
}
