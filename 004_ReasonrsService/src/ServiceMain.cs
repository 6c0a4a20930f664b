using System;
using System.ServiceProcess;
using System.Threading;
using Reason.rsEngine;

namespace Reason.rsService
{
    /// <summary>
    /// The Windows service. At start it clears the files quarantined for deletion at reboot (just after boot, or
    /// when the QuarantineRun flag asks for it), makes sure the logon task starts the service for the user, and
    /// notes the console session and user; at stop it waits for the reboot clean-up it started.
    /// </summary>
    public partial class ServiceMain : ServiceBase
    {
        internal static string CCC_TYPE_IDENT = "rsService";
        private Thread startThread;

        public ServiceMain()
        {
            ServiceName = CCC_TYPE_IDENT;
            CanStop = true;
        }

        protected override void OnStart(string[] args)
        {
            // The jobs run off the service control thread so that the start is reported at once.
            startThread = new Thread(() =>
            {
                if (Manager.IsUptimeAtLeastTenMinutes() || Manager.IsRegistryFlagSet())
                    Manager.ProcessRebootWatch();
                Manager.ConfigureAutostart();
                LogManager.logDebugEvent(CCC_TYPE_IDENT, "Console session active: " + Manager.IsConsoleSessionActive() + ", user: " + Manager.GetCurrentUserName());
            });
            startThread.Start();
        }

        protected override void OnStop()
        {
            if (startThread != null) startThread.Join(TimeSpan.FromSeconds(20));
            LogManager.logDebugEvent(CCC_TYPE_IDENT, "Service stopped");
        }
    }

    /// <summary>Installs the service (rsService.exe --install) as a LocalSystem service that starts automatically.</summary>
    [System.ComponentModel.RunInstaller(true)]
    public class ServiceMainInstaller : System.Configuration.Install.Installer
    {
        public ServiceMainInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new ServiceInstaller { ServiceName = ServiceMain.CCC_TYPE_IDENT, StartType = ServiceStartMode.Automatic });
        }
    }
}
