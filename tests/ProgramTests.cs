using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LicRequirerUpd.Tests
{
    public class ProgramTests
    {
        static ProgramTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", NewDir());
        }

        static string NewDir() => Directory.CreateDirectory(Path.GetTempPath() + Path.GetRandomFileName()).FullName + "/";

        static string Run(string sage50, string sageStart)
        {
            Program.bSage50 = Program.bSageStart = false;
            Program.bUpdatedOk = true;
            Program.ErrorMsg = "";
            Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Sage Sesam\\Setup", "Hauptpfad", sage50);
            Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Sage\\Switzerland\\Install", "Hauptpfad", sageStart);
            string text = null;
            EventHandler idle = (s, e) => { text = Application.OpenForms[0].Controls["label1"].Text; Application.Exit(); };
            Application.Idle += idle;
            typeof(Program).Assembly.EntryPoint.Invoke(null, null);
            Application.Idle -= idle;
            return text;
        }

        [Fact]
        public void UpdatesSage50AndSageStart()
        {
            string sage50 = NewDir(), sageStart = NewDir();
            File.WriteAllText(sage50 + "LicRequirer\\bin\\LicRequirer.exe", "old");
            File.WriteAllText(sageStart + "Licenses\\Assistant\\LicRequirer.exe", "old");
            string text = Run(sage50, sageStart);
            foreach (string stub in Directory.GetFiles("../../../../stubs"))
            {
                Assert.Equal(File.ReadAllBytes(stub), File.ReadAllBytes(sage50 + "LicRequirer\\bin\\" + Path.GetFileName(stub)));
                Assert.Equal(File.ReadAllBytes(stub), File.ReadAllBytes(sageStart + "Licenses\\Assistant\\" + Path.GetFileName(stub)));
            }
            Assert.Contains("Sage 50\nSage Start", text);
        }

        [Fact]
        public void ShowsTheErrorWhenAWriteFails()
        {
            string sageStart = NewDir();
            File.WriteAllText(sageStart + "Licenses\\Assistant\\LicRequirer.exe", "old");
            Directory.CreateDirectory(sageStart + "Licenses\\Assistant\\LicRequirer.exe.config");
            string text = Run(NewDir(), sageStart);
            Assert.Contains("failed:\n" + Program.ErrorMsg, text);
            Assert.NotEqual("", Program.ErrorMsg);
        }

        [Fact]
        public void ShowsThatNothingWasFound()
        {
            Assert.Contains("Nothing was updated", Run(NewDir(), NewDir()));
        }
    }
}
