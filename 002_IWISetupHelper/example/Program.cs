// Does the setup's part for the custom action and no more: loads IWISetupHelper.dll, creates its installers
// (the classes marked [RunInstaller(true)]) with the parameters of its command line (/targetDir=...) in their
// Context, runs Install and Commit, and with /u runs Uninstall.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

namespace SetupExample
{
    class Program
    {
        static int Main(string[] args)
        {
            bool uninstall = Array.IndexOf(args, "/u") >= 0;
            string location = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IWISetupHelper.dll");

            InstallContext context = new InstallContext();
            foreach (string arg in args)
            {
                int idx = arg.IndexOf('=');
                if (arg.StartsWith("/") && idx > 0)
                {
                    context.Parameters[arg.Substring(1, idx - 1)] = arg.Substring(idx + 1);
                }
            }

            foreach (Type type in Assembly.LoadFrom(location).GetTypes())
            {
                RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (run == null || !run.RunInstaller || !typeof(Installer).IsAssignableFrom(type))
                {
                    continue;
                }

                Installer installer = (Installer)Activator.CreateInstance(type);
                installer.Context = context;
                IDictionary state = new Hashtable();
                if (uninstall)
                {
                    installer.Uninstall(state);
                }
                else
                {
                    installer.Install(state);
                    installer.Commit(state);
                }
            }
            return 0;
        }
    }
}
