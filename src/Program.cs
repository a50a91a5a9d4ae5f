using System;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using LicRequirerUpd.Properties;
using System.IO;

namespace LicRequirerUpd
{
    static class Program
    {
        public static string Sage50ApplPath = "";
        public static string SageStartApplPath = "";
        public static bool bSage50 = false;
        public static bool bSageStart = false;
        public static bool bUpdatedOk = true;
        public static string ErrorMsg = "";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // GetValue gives null when the key is missing and "?" when only the value is missing.
            Sage50ApplPath = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Sage Sesam\\Setup", "Hauptpfad", "?");
            if (Sage50ApplPath == null || Sage50ApplPath == "?")
                Sage50ApplPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\Sage\\Sage50\\";
            // The path is appended without a separator, so the base path must end with a
            // backslash.
            Sage50ApplPath += "LicRequirer\\bin\\";

            SageStartApplPath = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Sage\\Switzerland\\Install", "Hauptpfad", "?");
            if (SageStartApplPath == null || SageStartApplPath == "?")
                SageStartApplPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\Sage\\SageStart\\";
            SageStartApplPath += "Licenses\\Assistant\\";

            byte[] bLicRequFile = null;
            string sFile = "LicRequirer.exe";

            // Files are only overwritten where LicRequirer.exe already exists, so an installation
            // without it is left untouched.
            if (File.Exists(Sage50ApplPath + sFile))
            {
                try
                {
                    // This is set before any write, so it stays true even when a write fails.
                    bSage50 = true;
                    bLicRequFile = LicRequirerUpd.Properties.Resources.LicRequirer;
                    File.WriteAllBytes(Sage50ApplPath + sFile, bLicRequFile);
                    sFile = "LicRequirer.exe.config";
                    System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                    // ASCII encoding turns any non-ASCII character of the config text into '?'.
                    bLicRequFile = enc.GetBytes(LicRequirerUpd.Properties.Resources.LicRequirer_exe);
                    File.WriteAllBytes(Sage50ApplPath + sFile, bLicRequFile);
                    sFile = "LicRequirer.XmlSerializers.dll";
                    bLicRequFile = LicRequirerUpd.Properties.Resources.LicRequirer_XmlSerializers;
                    File.WriteAllBytes(Sage50ApplPath + sFile, bLicRequFile);
                }
                catch (Exception exc)
                {
                    // A failed write skips the remaining files of this folder and leaves the ones
                    // already written in place.
                    bUpdatedOk = false;
                    ErrorMsg = exc.Message;
                }
            }

            // sFile must be reset here, because the block above may leave it holding the name of a
            // later file.
            sFile = "LicRequirer.exe";
            if (File.Exists(SageStartApplPath + sFile))
            {
                try
                {
                    bSageStart = true;
                    bLicRequFile = LicRequirerUpd.Properties.Resources.LicRequirer;
                    File.WriteAllBytes(SageStartApplPath + sFile, bLicRequFile);
                    sFile = "LicRequirer.exe.config";
                    System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                    bLicRequFile = enc.GetBytes(LicRequirerUpd.Properties.Resources.LicRequirer_exe);
                    File.WriteAllBytes(SageStartApplPath + sFile, bLicRequFile);
                    sFile = "LicRequirer.XmlSerializers.dll";
                    bLicRequFile = LicRequirerUpd.Properties.Resources.LicRequirer_XmlSerializers;
                    File.WriteAllBytes(SageStartApplPath + sFile, bLicRequFile);
                }
                catch (Exception exc)
                {
                    // This overwrites any message from the Sage50 block, so only the last failure
                    // is kept.
                    bUpdatedOk = false;
                    ErrorMsg = exc.Message;
                }
            }

            // All static fields are set before Form1 is created.
            Application.Run(new Form1());
        }
    }
}
