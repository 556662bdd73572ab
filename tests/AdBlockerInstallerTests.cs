/*
 * Runs the installer's Install, Commit and Uninstall steps against an etc folder path inside the
 * temporary working directory. It checks that commit copies both shipped hosts variants there, and
 * that uninstall puts the unblocked one back as hosts and deletes both copies.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using InstallAdBlocker;
using Xunit;

namespace AdBlocker.Tests
{
    public class AdBlockerInstallerTests : InTemporaryWorkingDirectory
    {
        [Fact]
        public void CommitCopiesTheHostsFilesAndUninstallRestoresHosts()
        {
            // The shipped data files are copied beside the tests; the setup adds the '$'.
            string applicationFolder = Path.GetDirectoryName(typeof(AdBlockerInstallerTests).Assembly.Location) + Path.DirectorySeparatorChar;
            string etcFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\System32\drivers\etc\";
            AdBlockerInstaller installer = new AdBlockerInstaller { Context = new InstallContext() };
            installer.Context.Parameters["ApplicationFolder"] = applicationFolder + "$";
            Hashtable state = new Hashtable();

            // One state table is passed through all three calls, as the install framework passes
            // it.
            installer.Install(state);
            installer.Commit(state);
            Assert.Equal(File.ReadAllText(applicationFolder + "hosts.blocked"), File.ReadAllText(etcFolder + "hosts.blocked"));
            Assert.Equal(File.ReadAllText(applicationFolder + "hosts.unblocked"), File.ReadAllText(etcFolder + "hosts.unblocked"));

            // Puts the machine in the blocked state before uninstall. Copy without overwrite needs
            // hosts to be absent at this point.
            File.Copy(etcFolder + "hosts.blocked", etcFolder + "hosts");
            installer.Uninstall(state);
            Assert.Equal(File.ReadAllText(applicationFolder + "hosts.unblocked"), File.ReadAllText(etcFolder + "hosts"));
            Assert.False(File.Exists(etcFolder + "hosts.blocked"));
            Assert.False(File.Exists(etcFolder + "hosts.unblocked"));
        }
    }
}
