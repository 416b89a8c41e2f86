/*
 * Runs the installer's custom action end to end against a fresh install folder for each test. The
 * constructor lays out the conf, logs, ssl and openssl folders with copies of the certificate and
 * executables. Each test drives Install, Uninstall or Rollback through Action and then checks the
 * service records, imported certificates and port bindings kept under Layout's temporary folders.
 * Dispose runs Uninstall whenever conf/settings.txt exists, which covers every test whose install
 * got far enough to write it.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using CustomAction.Properties;
using Xunit;

namespace Tests
{
    /// <summary>Install, Uninstall and Rollback of the real CustomAction through the cmd stand-in.</summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a unique folder. The trailing slash is needed because every path
        /// is built by concatenation, as in dir + "conf", and the binPath assert shows the action
        /// joins paths the same way.
        /// </summary>
        private readonly string dir = Layout.Temp + "install-" + Guid.NewGuid().ToString("N") + "/";
        /// <summary>
        /// A port the OS had free when the test object was made, so each test binds a port of its
        /// own.
        /// </summary>
        private readonly int port = Layout.FreePort();
        /// <summary>
        /// Folder where sc create keeps the service's records, such as binPath; if it exists, the
        /// service is registered.
        /// </summary>
        private readonly string service = Layout.CmdHome + "services/" + Layout.ServiceName;

        public InstallerTests()
        {
            Directory.CreateDirectory(dir + "conf");
            Directory.CreateDirectory(dir + "logs");
            Directory.CreateDirectory(dir + "ssl");
            Directory.CreateDirectory(dir + "openssl");
            File.Copy(Layout.Base + "ssl/server.pfx", dir + "ssl/server.pfx");
            File.Copy(Layout.Base + "openssl/openssl.exe", dir + "openssl/openssl.exe");
            // chmod makes the copied binaries runnable, so the install can execute them.
            Layout.Sh("chmod +x '" + dir + "openssl/openssl.exe'");
            File.Copy(Layout.Base + "TaskApplication.exe", dir + "TaskApplication.exe");
            Layout.Sh("chmod +x '" + dir + "TaskApplication.exe'");
        }

        public void Dispose()
        {
            if (File.Exists(dir + "conf/settings.txt"))
            {
                Action(port.ToString()).Uninstall(new Hashtable());
            }
        }

        /// <summary>
        /// Builds a new CustomAction with the dir and PORTNUMBER parameters the installer passes.
        /// The port is a string so tests can pass values that are not numbers.
        /// </summary>
        private CustomAction.CustomAction Action(string portNumber)
        {
            CustomAction.CustomAction action = new CustomAction.CustomAction { Context = new InstallContext() };
            action.Context.Parameters["dir"] = dir;
            action.Context.Parameters["PORTNUMBER"] = portNumber;
            return action;
        }

        /// <summary>
        /// A port counts as bound only when both exist: the binding record in the cmd home and the
        /// listener's .pvk key file for that port.
        /// </summary>
        private bool Bound()
        {
            return File.Exists(Layout.CmdHome + "bindings/" + port) && File.Exists(Layout.Listener + port + ".pvk");
        }

        /// <summary>
        /// Counts every process with that name on the machine, not only ones this test started.
        /// </summary>
        private static int Running(string name)
        {
            return Process.GetProcessesByName(name).Length;
        }

        [Fact]
        public void InstallRegistersBindsAndStartsEverything()
        {
            Action(port.ToString()).Install(new Hashtable());

            // The three keys are written in this fixed order, each ending in \n, and limitProcess
            // keeps its default of 10.
            Assert.Equal("limitProcess=10\nportNumber=" + port + "\nserviceName=" + Layout.ServiceName + "\n",
                File.ReadAllText(dir + "conf/settings.txt"));
            Assert.Equal(dir + "httpsService.exe", File.ReadAllText(service + "/binPath"));
            // The install's own key pair, not the shipped one, is imported.
            string imported = Path.GetFileNameWithoutExtension(Directory.GetFiles(Layout.CmdHome + "certs").Single());
            Assert.Equal(new X509Certificate2(dir + "ssl/server.pfx").GetCertHashString(), imported);
            Assert.NotEqual(new X509Certificate2(Layout.Base + "ssl/server.pfx").GetCertHashString(), imported);
            Assert.True(Bound());
            Assert.True(Running("TaskApplication") > 0);
            // A successful install leaves no state.tmp behind.
            Assert.False(File.Exists(dir + "state.tmp"));
        }

        [Fact]
        public void UninstallRemovesWhatInstallMade()
        {
            Action(port.ToString()).Install(new Hashtable());
            // An extra rotated log checks that Uninstall also clears log files it did not create.
            File.WriteAllText(dir + "logs/application.log.1", "");

            Action(port.ToString()).Uninstall(new Hashtable());

            Assert.False(Directory.Exists(service));
            Assert.Empty(Directory.GetFiles(Layout.CmdHome + "certs"));
            Assert.False(Bound());
            Assert.Equal(0, Running("TaskApplication"));
            // settings.txt is kept, so Dispose runs Uninstall a second time on an already removed
            // install.
            Assert.True(File.Exists(dir + "conf/settings.txt"));
            Assert.False(File.Exists(dir + "logs/application.log.1"));
        }

        [Fact]
        public void RollbackUndoesTheStepsThatStateTmpRecords()
        {
            // Without TaskApplication.exe, starting the tray application fails after the earlier
            // steps have run.
            File.Delete(dir + "TaskApplication.exe");
            CustomAction.CustomAction action = Action(port.ToString());

            Exception e = Assert.Throws<InstallException>(() => action.Install(new Hashtable()));
            Assert.Equal(Resources.ErrorStartTaskTrayApp, e.Message);
            // state.tmp holds what the failed install recorded, and the binding made before the
            // failure is still in place for Rollback to undo.
            Assert.Equal("4", File.ReadAllText(dir + "state.tmp").Trim());
            Assert.True(Bound());

            // Rollback gets an empty state dictionary, so what it undoes must come from state.tmp
            // in the folder.
            action.Rollback(new Hashtable());

            Assert.False(Directory.Exists(service));
            Assert.Empty(Directory.GetFiles(Layout.CmdHome + "certs"));
            Assert.False(Bound());
            Assert.False(File.Exists(dir + "state.tmp"));
        }

        [Theory]
        [InlineData("abc")]
        [InlineData("70000")]
        public void InstallRefusesAPortThatIsNotANumberOrOutOfRange(string portNumber)
        {
            // Both a non-number and 70000, which is above the highest TCP port of 65535, give the
            // same error.
            Exception e = Assert.Throws<InstallException>(() => Action(portNumber).Install(new Hashtable()));

            Assert.Equal(Resources.PortNumberOutOfRange, e.Message);
            Assert.False(Directory.Exists(service));
            // settings.txt exists but is empty, so the port is rejected before any settings are
            // written or any service is registered.
            Assert.Empty(File.ReadAllText(dir + "conf/settings.txt"));
        }

        [Fact]
        public void SettingsAreParsedByKeyAndABadFileStopsTheInstaller()
        {
            CustomAction.CustomAction action = Action(port.ToString());
            CustomAction.CustomAction.SettingObj settings = new CustomAction.CustomAction.SettingObj();

            // Each call parses one key=value line. Unknown keys and empty lines change nothing,
            // and limitProcess keeps its default of 10.
            action.setSettingObj(settings, "portNumber=8443");
            action.setSettingObj(settings, "serviceName=Other Service");
            action.setSettingObj(settings, "unknown=1");
            action.setSettingObj(settings, "");
            Assert.Equal(8443, settings.PortNumber);
            Assert.Equal("Other Service", settings.HttpsServiceName);
            Assert.Equal(10, settings.LimitProcess);
            // A value that is not a number throws FormatException instead of being skipped.
            Assert.Throws<FormatException>(() => action.setSettingObj(settings, "limitProcess=ten"));

            // Without a usable settings file, SettingInit throws a plain Exception carrying the
            // ErrorStartService text.
            Exception e = Assert.Throws<Exception>(() => action.SettingInit());
            Assert.Equal(Resources.ErrorStartService, e.Message);
        }
    }
}
