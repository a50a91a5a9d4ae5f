using System.Resources;

namespace LicRequirerUpd.Properties
{
    internal class Resources
    {
        internal static ResourceManager ResourceManager = new ResourceManager("LicRequirerUpd.Properties.Resources", typeof(Resources).Assembly);

        internal static byte[] LicRequirer => (byte[])ResourceManager.GetObject("LicRequirer");

        internal static string LicRequirer_exe => ResourceManager.GetString("LicRequirer_exe");

        internal static byte[] LicRequirer_XmlSerializers => (byte[])ResourceManager.GetObject("LicRequirer_XmlSerializers");
    }
}
