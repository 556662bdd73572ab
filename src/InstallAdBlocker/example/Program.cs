using System;
using System.Collections;
using System.Configuration.Install;

namespace InstallAdBlocker.Example
{
    /// <summary>
    /// Does InstallUtil's part for AdBlockerInstaller, where InstallUtil is not at hand:
    /// <c>install &lt;folder&gt;</c> runs Install then Commit, <c>uninstall &lt;folder&gt;</c> runs Uninstall,
    /// with the application folder as the setup passes it in /ApplicationFolder=….
    /// </summary>
    internal static class Program
    {
        static int Main(string[] args)
        {
            // Exactly two arguments are required; anything else prints the usage and exits with 1.
            if (args.Length != 2 || (args[0] != "install" && args[0] != "uninstall"))
            {
                Console.Error.WriteLine("usage: InstallAdBlockerExample install|uninstall <application folder>");
                return 1;
            }

            AdBlockerInstaller installer = new AdBlockerInstaller { Context = new InstallContext() };
            // The folder is passed as given: it needs a trailing separator, and the installer
            // trims any trailing '$'.
            installer.Context.Parameters["ApplicationFolder"] = args[1];
            Hashtable state = new Hashtable();
            // Commit runs after Install on the same state, in the order a setup runs them.
            if (args[0] == "install")
            {
                installer.Install(state);
                installer.Commit(state);
            }
            else
            {
                installer.Uninstall(state);
            }
            return 0;
        }
    }
}
