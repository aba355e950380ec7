namespace Cyteren.WinClient.Forms {

  /// <summary>
  /// Shown at the first start, while the connection is not set up yet.
  /// </summary>
  internal static class WelcomeDialog {

    internal static void ShowWelcomeDialog(MainForm owner) {
      NoConfigDialog.ShowNoConfigDialog(owner, "Welcome to CYTEREN Client.\n\n" + NoConfigDialog.TEXT);
    }
  }
}
