using System.Windows.Forms;
using Cyteren.WinClient.Properties;

namespace Cyteren.WinClient.Forms {

  /// <summary>
  /// Tells the user that the connection is not set up and, if the user agrees, opens the settings
  /// on the connection tab.
  /// </summary>
  internal static class NoConfigDialog {

    internal const string TEXT =
      "The connection to the CYTEREN Server is not set up.\n\n" +
      "Do you want to enter the connection settings now?";

    internal static void ShowNoConfigDialog(MainForm owner) {
      ShowNoConfigDialog(owner, TEXT);
    }

    internal static void ShowNoConfigDialog(MainForm owner, string text) {
      DialogResult dr = MessageBox.Show(
        owner, text, Resources.Program_Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question
      );
      if (dr == DialogResult.Yes) {
        owner.ShowSettingsDialog(true);
      }
    }
  }
}
