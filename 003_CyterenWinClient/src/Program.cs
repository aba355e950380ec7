using System;
using System.IO;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Cyteren.WinClient.Dialer;
using Cyteren.WinClient.Forms;
using Cyteren.WinClient.Properties;

namespace Cyteren.WinClient {

  /// <summary>
  /// Without arguments the tray client runs; with "PlaceCall &lt;number&gt; [&lt;phoneId&gt;
  /// [&lt;callId&gt;]]" the command-line dialer runs and its ReturnValue is the exit code.
  /// </summary>
  internal static class Program {

    private static readonly ILog log = LogManager.GetLogger(typeof(Program));

    [STAThread]
    private static int Main(string[] args) {
      // Configured before anything logs: UciNetDialer redirects the first appender of this file.
      XmlConfigurator.Configure(
        new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config"))
      );

      if (args.Length > 0) {
        return (int) UciNetDialer.Execute(args);
      }

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.ThreadException += (sender, e) => ShowUnhandledError(e.Exception);
      AppDomain.CurrentDomain.UnhandledException +=
        (sender, e) => ShowUnhandledError((Exception) e.ExceptionObject);

      try {
        // The main form is the hidden owner of the tray icon: its constructor creates the handle
        // and it is never shown. The loop therefore runs without a main form and ends when the
        // form is closed through "Quit".
        MainForm mainForm = new MainForm();
        mainForm.FormClosed += (sender, e) => Application.ExitThread();
        Application.Run();
      }
      catch (FileNotFoundException e) {
        // An assembly the program needs could not be loaded.
        log.Error("Main: Missing assembly.", e);
        MessageBox.Show(
          Resources.Program_ApplicationError_MissingNetFramework,
          Resources.Program_ApplicationError_Title,
          MessageBoxButtons.OK,
          MessageBoxIcon.Error
        );
        return 1;
      }
      return 0;
    }

    private static void ShowUnhandledError(Exception e) {
      log.Error("ShowUnhandledError: Unhandled error.", e);
      MessageBox.Show(
        e.Message,
        Resources.Program_UnhandledApplicationError_Title,
        MessageBoxButtons.OK,
        MessageBoxIcon.Error
      );
    }
  }
}
