// Stand-in for InTheHand.WindowsMobile.Status.SystemState: the device owner's name, kept where
// the device keeps it (HKCU\ControlPanel\Owner, value "Name").
using Microsoft.Win32;

namespace InTheHand.WindowsMobile.Status
{
    public static class SystemState
    {
        public static string OwnerName
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"ControlPanel\Owner"))
                {
                    object name = key != null ? key.GetValue("Name") : null;
                    return name != null ? name.ToString() : string.Empty;
                }
            }
        }
    }
}
