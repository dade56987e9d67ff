/*
 * Sets up Windows Firewall rules once installation finishes by running netsh.exe hidden and
 * waiting for each run. OnAfterInstall deletes rules named Power Meter Utility, then calls the
 * base method, which raises AfterInstall. The handler wired in the constructor then deletes again
 * and adds inbound and outbound allow rules for the installed executable.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;

namespace PowerMeterUtility
{
    [RunInstaller(true)]
    public class PMInstaller : Installer
    {
        private System.ComponentModel.IContainer components = null;

        public PMInstaller()
        {
            InitializeComponent();
            // inject install event handler to do this after install finished
            this.AfterInstall += new InstallEventHandler(PMInstaller_AfterInstall);
        }

        /// <summary>
        /// Runs three netsh commands in order (delete, add inbound, add outbound), waiting for each
        /// to exit before starting the next.
        /// </summary>
        void PMInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            // Trimming and stripping quotes turns a value such as "C:\App\" into C:\App\.
            string targetdir = Context.Parameters["targetdir"].Trim();
            targetdir = targetdir.Replace("\"", "");
            if (Directory.Exists(targetdir))
            {
                // The file name is appended with no separator, so the directory value must end in
                // one: C:\App\ gives C:\App\Power Meter Utility.exe. If the directory does not
                // exist, the raw value is used as the program path.
                targetdir = targetdir + "Power Meter Utility.exe";
            }
            Process p = new Process();
            p.StartInfo.FileName = "netsh.exe";
            // Deleting by name first removes rules left by an earlier install, so the adds below
            // do not pile up duplicates.
            p.StartInfo.Arguments = " advfirewall firewall delete rule name=\"Power Meter Utility\"";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.Verb = "runas";
            p.Start();
            p.WaitForExit();
            p = new Process();
            p.StartInfo.FileName = "netsh.exe";
            p.StartInfo.Arguments = " advfirewall firewall add rule name=\"Power Meter Utility\" program=\"" + targetdir + "\" description=\"" + targetdir + "\" dir=in action=allow enable=yes";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.Verb = "runas";
            p.Start();
            p.WaitForExit();
            p = new Process();
            p.StartInfo.FileName = "netsh.exe";
            p.StartInfo.Arguments = " advfirewall firewall add rule name=\"Power Meter Utility\" program=\"" + targetdir + "\" description=\"" + targetdir + "\" dir=out action=allow enable=yes";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.Verb = "runas";
            p.Start();
            p.WaitForExit();
        }


        protected override void OnAfterInstall(IDictionary savedState)
        {
            Process p = new Process
            {
                StartInfo =
                {
                    FileName =  "netsh.exe",
                    Arguments = " advfirewall firewall delete rule name=\"Power Meter Utility\"",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true,
                    Verb = "runas"
                }
            };
            p.Start();
            p.WaitForExit();
            // The base call raises AfterInstall, so this delete runs before the handler's adds;
            // calling base first would let this delete remove the new rules.
            base.OnAfterInstall(savedState);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
