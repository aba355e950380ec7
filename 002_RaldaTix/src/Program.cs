using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RaldaTix {
  static class Program {

    /// <summary>
    /// Opens the settings of the printer named on the command line.
    /// </summary>
    [STAThread]
    static void Main(string[] args) {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new PluginSettings(args[0]));
    }

    /// <summary>
    /// Writes the values that PluginSettings_Load falls back to: every field locked, no info panel,
    /// position 32/32 and 300 dpi black/white TIFF.
    /// </summary>
    public static void SetDefault(RegistryKey root, string keyPath) {
      using (RegistryKey reg = root.CreateSubKey(keyPath)) {
        reg.SetValue("Locked-fields", "20001,10001,10002,10003,10004,10011,10012,10013,10014,10006,10008,10005,10007,10021,10031,10032,10033,10051,10081,10082,10083,10084,10085,10086,10087,10041,10042,10043,10052,10053,10061,10062,20001,20011,20021,20031,20041,20051,20061,20071,20052,20062,20072,20084,20083,20002,20012,20022,20032,20042,20081,20082,30001,30100,30200,30300,30400,30500,30600,30700,30800,30900,31100,31200,32000,33000,34000,35000,36000,40000,50000,60000");
        reg.SetValue("NoUI", 0);
        reg.SetValue("NoX", 32);
        reg.SetValue("NoY", 32);
        using (RegistryKey regt = reg.CreateSubKey("Tiff")) {
          regt.SetValue("BWResolution", 300);
        }
      }
    }
  }
}
