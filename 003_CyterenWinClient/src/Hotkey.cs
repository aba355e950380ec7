using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyteren.WinClient {

  /// <summary>
  /// A system-wide hotkey of a window, identified by Id in its WM_HOTKEY messages. Registration
  /// is switched off (MainForm.RegisterHotkey is empty), so nothing creates one yet.
  /// </summary>
  internal class Hotkey {

    [DllImport("user32.dll")]
    private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    private readonly IntPtr handle;

    internal Hotkey(IntPtr handle, short id) {
      this.handle = handle;
      Id = id;
    }

    internal short Id { get; }

    /// <summary>
    /// Copies the selection of the foreground application and returns it; null when the
    /// clipboard then holds no text.
    /// </summary>
    internal string GetSelectedText() {
      SendKeys.SendWait("^c");
      return Clipboard.ContainsText() ? Clipboard.GetText().Trim() : null;
    }

    internal void UnregisterHotkey() {
      UnregisterHotKey(handle, Id);
    }
  }
}
