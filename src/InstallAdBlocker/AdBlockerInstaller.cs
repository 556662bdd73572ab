using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.IO;
using System.Security.Permissions;

namespace InstallAdBlocker
{
    /// <summary>
    /// RunInstaller(true) lets InstallUtil and setup custom actions find this class.
    /// </summary>
    [RunInstaller(true)]
    public class AdBlockerInstaller : Installer
    {
        //Override the 'Install' method of installer class to do our 
        //custom work
        [SecurityPermission(SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }


        //Override the 'Commit' method of installer class to do our 
        //custom work
        [SecurityPermission(SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);

            //The path of folder where the install utility (or setup) was run from
            //The $ is added by the MSI, hence trimming is done
            string applicationPath = Context.Parameters["ApplicationFolder"].TrimEnd('$');

            //The directory where we will copy the file
            string destinationFolder = Environment.GetFolderPath(
                 Environment.SpecialFolder.Windows) + @"\System32\drivers\etc\";

            //Copy the files
            File.Copy(applicationPath + "hosts.blocked", destinationFolder + "hosts.blocked", true);
            // Overwrite is on, so a repeated install replaces the earlier copies; the file names
            // are appended directly, so the folder must end with a separator.
            File.Copy(applicationPath + "hosts.unblocked", destinationFolder + "hosts.unblocked", true);
        }

        //Override the 'Rollback' method of installer class to do our 
        //custom work
        //This is called in case we get "Exception" in "Install" method
        [SecurityPermission(SecurityAction.Demand)]
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        //Override the 'Uninstall' method of installer class to do our 
        //custom work
        //This is called in case of uninstallation...
        [SecurityPermission(SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            // TrimEnd removes every trailing '$', e.g. "folder\$" becomes "folder\"; a missing
            // ApplicationFolder parameter throws here.
            string applicationPath = Context.Parameters["ApplicationFolder"].TrimEnd('$');
            string destinationFolder = Environment.GetFolderPath(
                 Environment.SpecialFolder.Windows) + @"\System32\drivers\etc\";
            // The unblocked copy is put back as hosts before both copies are deleted, so the
            // machine keeps the unblocked content.
            File.Copy(applicationPath + "hosts.unblocked", destinationFolder + "hosts", true);
            // File.Delete does nothing when the file is already gone.
            File.Delete(destinationFolder + "hosts.blocked");
            File.Delete(destinationFolder + "hosts.unblocked");
            // The base call comes last, after the files are restored.
            base.Uninstall(savedState);
        }
    }
}
