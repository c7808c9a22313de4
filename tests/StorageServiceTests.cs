/*
 * Checks the service shell from outside: that starting and stopping it reaches SystemControl in
 * that order and under the name the installer registers, and that the installer's own settings are
 * as expected.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using Xunit;

namespace StorageService.Tests
{
    public class StorageServiceTests
    {
        [Fact]
        public void OnStartAndOnStopDriveTheStorageEngineUnderTheInstalledName()
        {
            // Trace listeners are process-wide, so output is captured into a StringWriter and the
            // listener is removed in finally even when an assertion fails.
            StringWriter writer = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(writer);
            Trace.Listeners.Add(listener);
            try
            {
                StorageService service = new StorageService();
                // OnStart and OnStop are protected, so they are fetched by reflection from
                // ServiceBase; Invoke still dispatches to the StorageService overrides.
                typeof(ServiceBase).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(service, new object[] { new string[0] });
                typeof(ServiceBase).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(service, null);
                listener.Flush();

                string strLog = writer.ToString();
                // Lines follow NVRUtil.OutputDebugString's layout of level, sender type name and
                // message; the stop line must come after the start line.
                int nStart = strLog.IndexOf("3 SystemControl: [Start Recording Server Storage Service]");
                int nStop = strLog.IndexOf("3 SystemControl: [Stop Recording Server Storage Service]");
                Assert.True(nStart >= 0 && nStop > nStart, strLog);

                ServiceInstaller serviceInstaller = new StorageServiceInstaller().Installers.OfType<ServiceInstaller>().Single();
                Assert.Equal(serviceInstaller.ServiceName, service.ServiceName);
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }

        [Fact]
        public void InstallerRegistersAManualServiceRunAsLocalSystem()
        {
            StorageServiceInstaller installer = new StorageServiceInstaller();

            ServiceInstaller serviceInstaller = installer.Installers.OfType<ServiceInstaller>().Single();
            Assert.Equal("Recording Server Storage", serviceInstaller.ServiceName);
            Assert.Equal(ServiceStartMode.Manual, serviceInstaller.StartType);
            Assert.Equal(ServiceAccount.LocalSystem, installer.Installers.OfType<ServiceProcessInstaller>().Single().Account);
        }
    }
}
