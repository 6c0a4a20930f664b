using System;
using System.ServiceProcess;
using System.Reflection;
using System.Configuration.Install;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;

namespace Reason.rsService
{
    /// <summary>
    /// Entry point that installs, uninstalls or runs the service depending on how the process was
    /// started.
    /// </summary>
    static class Program
    {
        // The main entry point for the process
        static void Main(string[] args)
        {
            try
            {
                // Subscribing first means errors on any thread, not just this one, reach the error
                // log.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                // Only an interactive session reads the switches; under the service control
                // manager the service runs and any arguments are ignored.
                if (Environment.UserInteractive)
                {
                    if ((args != null) && (args.Length > 0))
                    {
                        if ((args[0].ToLower() == "--install") || (args[0].ToLower() == "/install"))
                        {
                            try
                            {
                                String[] argsi = new String[1];
                                argsi[0] = Assembly.GetExecutingAssembly().Location;
                                // With a single path argument the installer helper installs;
                                // "/uninstall" must come before the path to reverse it.
                                ManagedInstallerClass.InstallHelper(argsi);
                            }
                            catch (Exception ex)
                            {
                                LogManager.logError(ServiceMain.CCC_TYPE_IDENT, "ERROR", "ERROR", "INSTALLING SERVICE", ex);
                            }
                            // Returning here stops a console install from falling through to the
                            // uninstall check or running the service.
                            return;
                        }
                    }
                    if ((args != null) && (args.Length > 0) && ((args[0].ToLower() == "--uninstall") || (args[0].ToLower() == "/uninstall")))
                    {
                        try
                        {
                            String[] argsi = new String[2];
                            argsi[0] = "/uninstall";
                            argsi[1] = Assembly.GetExecutingAssembly().Location;
                            ManagedInstallerClass.InstallHelper(argsi);
                        }
                        catch (Exception ex)
                        {
                            LogManager.logError(ServiceMain.CCC_TYPE_IDENT, "ERROR", "ERROR", "UNINSTALLING SERVICE", ex);
                        }
                        // Interactive runs with no recognised switch do nothing and simply exit.
                        return;
                    }
                }
                else
                {
                    ServiceBase[] ServicesToRun;
                    ServicesToRun = new ServiceBase[] 
			        { 
				        new ServiceMain() 
			        };
                    ServiceBase.Run(ServicesToRun);
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(ServiceMain.CCC_TYPE_IDENT, "ERROR", "ERROR", "UNHANDLED EXCEPTION", ex);
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // The cast assumes a managed exception; anything else, or a logging failure, is
                // swallowed so the handler never throws.
                LogManager.logError(ServiceMain.CCC_TYPE_IDENT, "ERROR", "ERROR", "UNHANDLED EXCEPTION", (Exception)e.ExceptionObject);
            }
            catch { }
        }
    }
}
