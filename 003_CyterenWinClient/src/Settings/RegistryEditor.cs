/*
 * Reads and writes the autostart entry under the current user's Run key. GetWinClientAutostart
 * reports whether the value exists. SetWinClientAutostart writes the quoted executable path or
 * deletes the value.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace Cyteren.WinClient.Settings
{
    /// <summary>
    /// Autostart with Windows: a value named after the product under the user's Run key.
    /// </summary>
    internal static class RegistryEditor
    {
        private const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";

        internal static bool GetWinClientAutostart()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RUN_KEY))
            {
                // A missing Run key means no autostart.
                return key != null && key.GetValue(AssemblyConstants.PRODUCT_NAME) != null;
            }
        }

        internal static void SetWinClientAutostart(bool autostart)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RUN_KEY))
            {
                if (autostart)
                {
                    // The quotes keep a path with spaces together as one command.
                    key.SetValue(AssemblyConstants.PRODUCT_NAME, "\"" + Application.ExecutablePath + "\"");
                }
                else
                {
                    // With false, an absent value throws nothing.
                    key.DeleteValue(AssemblyConstants.PRODUCT_NAME, false);
                }
            }
        }
    }
}
