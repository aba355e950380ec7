/*
 * Runs the application as a tray icon that connects to a server through a UCI controller, shows
 * balloon tips for fax, call and connection events, and places calls from a quick-dial menu or a
 * hotkey. The constructor builds the controls, shows the disconnected state, creates the
 * controller, subscribes to its ConnectionStarted and ConnectionStopped events, creates the window
 * handle and only then attempts a connection. That attempt may show a welcome dialog, a no-config
 * dialog or a login dialog. When ConnectionStarted hands over a UciService, the form keeps it and
 * subscribes to its events, and ConnectionStopped undoes both steps. Call placement from the
 * hotkey and the menu shares one interlocked flag, and closing the form unregisters the hotkey,
 * disposes the tray icon and stops the controller.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using log4net;
using Cyteren.WinClient.Settings;
using de.cyteren.integration.uci.net.v21.client;
using de.cyteren.integration.uci.net.v21.client.events;
using de.cyteren.integration.uci.net.v21.remoting.server;
using de.cyteren.integration.uci.net.v210.events;
using de.cyteren.integration.uci.net.v210.requests;
using de.cyteren.integration.uci.v21.client;
using Cyteren.WinClient.Properties;

namespace Cyteren.WinClient.Forms {

  /// <summary>
  /// MainForm, The applications main window.
  /// </summary>
  public class MainForm : Form {

    /// <summary>
    /// Used only by the call placing methods, to warn about a failed call and to note a call
    /// attempt that was skipped.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(MainForm));
    /// <summary>
    /// Timeout in milliseconds, so 5000 ms = 5 s, passed to every ShowBalloonTip call in this form.
    /// </summary>
    private const int TOOL_TIP_DURATION = 5000;
    /// <summary>
    /// Created the first time it is needed and then reused, so repeated menu clicks act on one
    /// instance of each dialog.
    /// </summary>
    private AboutDialog aboutDialog;
    private SettingsDialog settingsDialog;

    // Hotkey.
    private Hotkey hotkey;

    // UCI controller.
    private WinClientUciController uciController;

    /// <summary>
    /// Set by uciController_ConnectionStarted and cleared by uciController_ConnectionStopped, so it
    /// is null while no connection exists.
    /// </summary>
    private UciService uciService;
    /// <summary>
    /// Code of the last connection error shown. A repeat of the same code shows no new balloon. A
    /// successful connection resets it to 0, so the same error after a reconnect is shown again.
    /// </summary>
    private int lastConnectionError = 0;

    // Control concurrent place call requests (hotkey vs. GUI).
    private int placingCall = 0;

    #region Form controls

    /// <summary>
    /// Owns the context menu and the tray icon created in InitializeComponent, and is disposed in
    /// Dispose.
    /// </summary>
    private IContainer components;
    private ContextMenuStrip trayContextMenu;
    private ToolStripMenuItem infoToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem settingsToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem quickDialToolStripMenuItem;
    private ToolStripLabel quickDialToolStripLabel;
    private ToolStripTextBox quickDialToolStripTextBox;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem quitToolStripMenuItem;
    private NotifyIcon trayIcon;
    private ToolStripMenuItem destinationToolStripMenuItem;

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="MainForm"/> class.
    /// </summary>
    public MainForm() {
      // The order here matters. SetNotConnectedState writes to trayIcon and the quick-dial item,
      // so the controls must exist first. The controller listeners are in place before
      // TryConnectionOnStartup, so a ConnectionStarted event raised by that attempt is not missed.
      InitializeComponent();

      // Set tray icon to "disconnected".
      SetNotConnectedState();

      // Create the UCI controller and uci service. Register the listeners.
      InitUciController();

      // Create the form handle now, so that invokes don't blow up and die.
      CreateHandle();

      // Try to establish connection to a CYTEREN server.
      TryConnectionOnStartup();

      // Register the hotkey.
      RegisterHotkey();
    }

    private void RegisterHotkey() {
    }

    /// <summary>
    /// The controller is given this form. Remoting services start before the connection listeners
    /// are added.
    /// </summary>
    private void InitUciController() {
      // UCI Controller
      uciController = new WinClientUciController(this);

      // Create and register UciRemotingService. Set this service enabled.
      uciController.StartRemotingServices();

      // Register controller listeners.
      uciController.ConnectionStarted += uciController_ConnectionStarted;
      uciController.ConnectionStopped += uciController_ConnectionStopped;
    }
    /// <summary>
    /// Steps run in a set order: stop the connection, stop remoting, then detach listeners. The
    /// field is cleared afterwards, so this runs once, at form close.
    /// </summary>
    private void ExitUciController() {
      // Stop the connection.
      uciController.StopConnection();

      // Stop the uci remoting service.
      uciController.StopRemotingServices();

      // Remove controller listeners.
      uciController.ConnectionStarted -= uciController_ConnectionStarted;
      uciController.ConnectionStopped -= uciController_ConnectionStopped;

      // Set uci controller to null.
      uciController = null;
    }

    /// <summary>
    /// The service is stored before subscribing, because AddUciServiceEventListeners reads the
    /// field, not the parameter.
    /// </summary>
    private void uciController_ConnectionStarted(UciService uciService) {
      this.uciService = uciService;

      AddUciServiceEventListeners();
    }

    /// <summary>
    /// If the controller passed null, nothing is subscribed and no service notifications arrive.
    /// </summary>
    private void AddUciServiceEventListeners() {
      if (uciService != null) {
        
        uciService.ReceiveFaxState += uciService_ReceiveFaxState;
        uciService.ReceiveCallState += uciService_ReceiveCallState;
        uciService.ReceiveConnectionState += uciService_ReceiveConnectionState;
        uciService.ReceiveConnectionError += uciService_ReceiveConnectionError;
      }
    }
    /// <summary>
    /// Unsubscribing must happen before the field is cleared, since RemoveUciServiceEventListeners
    /// detaches from whatever the field still holds.
    /// </summary>
    private void uciController_ConnectionStopped(UciService uciService) {
      RemoveUciServiceEventListeners();

      this.uciService = null;
    }

    /// <summary>
    /// Also called from MainForm_FormClosed. When no connection is active the field is null and
    /// this does nothing.
    /// </summary>
    private void RemoveUciServiceEventListeners() {
      if (uciService != null) {
        uciService.ReceiveFaxState -= uciService_ReceiveFaxState;
        uciService.ReceiveCallState -= uciService_ReceiveCallState;
        uciService.ReceiveConnectionState -= uciService_ReceiveConnectionState;
        uciService.ReceiveConnectionError -= uciService_ReceiveConnectionError;
      }
    }

    /// <summary>
    /// Maps the server's fax "state" string to a balloon text. "SENT" shows an info icon, while
    /// "NOFILE", "FAILED", "NOANSWER" and "BUSY" show an error icon. Any other value shows nothing.
    /// Every balloon is still gated by ShowFaxNotification inside ShowBalloonTipFax.
    /// </summary>
    private void uciService_ReceiveFaxState(
      IDictionary<string, object> faxProperties
    ) {
      string state = (string) faxProperties["state"];

      if (state == "NOFILE")
        ShowBalloonTipFax(
          Resources.FaxState_Title,
          Resources.FaxState_NoFile,
          ToolTipIcon.Error
        );
      else if (state == "FAILED")
        ShowBalloonTipFax(
          Resources.FaxState_Title,
          Resources.FaxState_Failed,
          ToolTipIcon.Error
        );
      else if (state == "SENT")
        ShowBalloonTipFax(
          Resources.FaxState_Title,
          Resources.FaxState_Sent,
          ToolTipIcon.Info
        );
      else if (state == "NOANSWER")
        ShowBalloonTipFax(
          Resources.FaxState_Title,
          Resources.FaxState_NoAnswer,
          ToolTipIcon.Error
        );
      else if (state == "BUSY")
        ShowBalloonTipFax(
          Resources.FaxState_Title,
          Resources.FaxState_Busy,
          ToolTipIcon.Error
        );
    }

    /// <summary>
    /// Only a "RINGING" state produces a balloon. Because &amp;&amp; short-circuits, the dictionary
    /// is not read at all while call notifications are turned off.
    /// </summary>
    private void uciService_ReceiveCallState(
      IDictionary<string, object> callProperties
    ) {
      if (
        ConfigSettings.CurrentSettings.ShowCallNotification &&
        (string) callProperties["state"] == "RINGING"
      ) {
        string callerNumber = (string) callProperties["callerNumber"];
        string callerName = (string) callProperties["callerName"];
        string calledNumber = (string) callProperties["calledNumber"];
        string calledName = (string) callProperties["calledName"];

        StringBuilder callerText = new StringBuilder("");

        // An empty caller number shows the unknown-number text, and the caller name is then
        // ignored. Otherwise the name is appended in parentheses. For example, number "0301234"
        // with name "Desk" gives "0301234 (Desk)", and the same number with an empty name gives
        // "0301234".
        if (callerNumber == string.Empty) {
          callerText.Append(Resources.Forms_MainForm_UnknownNumber);
        }
        else {
          callerText.Append(callerNumber);

          if (callerName != null && callerName.Length > 0) {
            callerText.AppendFormat(" ({0})", callerName);
          }
        }

        // Format arguments are {0} a line break, {1} the current time, {2} the caller text and {3}
        // the called number. Where each one appears is decided by the resource string.
        string balloonText = string.Format(
          Resources.Forms_MainForm_IncomingCall_Text,
          "\n",
          DateTime.Now.ToLongTimeString(),
          callerText,
          calledNumber
        );

        ShowBalloonTipCall(
          Resources.Forms_MainForm_IncomingCall_Title,
          balloonText,
          ToolTipIcon.Info
        );
      }
    }

    /// <summary>
    /// A connected state clears the error memory and shows the connected icon and tooltip.
    /// Otherwise the disconnected state is shown.
    /// </summary>
    private void uciService_ReceiveConnectionState(bool connected) {
      if (connected) {
        lastConnectionError = 0;
        SetConnectedState();
      }
      else {
        SetNotConnectedState();
      }
    }

    /// <summary>
    /// Errors are deduplicated by code. For example, two TRANSPORT_FAILURE reports in a row show
    /// one balloon. A later AUTHENTICATION_FAILED shows again, because its code differs from the
    /// stored one.
    /// </summary>
    private void uciService_ReceiveConnectionError(
      UciConnectionFailedException e
    ) {
      if (e.Code != lastConnectionError) {
        lastConnectionError = e.Code;

        // Authentication failures go through ShowBalloonTipAuth, which ignores the
        // ShowErrorNotifications setting. The other cases respect that setting.
        switch (e.Code) {
          // Authentication failed.
          case UcpConnectionFailedException.Codes.AUTHENTICATION_FAILED:
            ShowBalloonTipAuth(
              Resources.Forms_MainForm_TrayIcon_ToolTip_Error,
              Resources.Forms_MainForm_AuthenticationFailed_Text,
              ToolTipIcon.Error
            );
            break;

          // Host unknown or network failure.
          case UcpConnectionFailedException.Codes.TRANSPORT_FAILURE:
          case UcpConnectionFailedException.Codes.UNKNOWN_HOST:
            ShowBalloonTipError(
              Resources.Forms_MainForm_TrayIcon_ToolTip_Error,
              Resources.Forms_MainForm_NetworkFailureLogin,
              ToolTipIcon.Error
            );
            break;

          // Connection broken.
          default:
            ShowBalloonTipError(
              Resources.Forms_MainForm_TrayIcon_ToolTip_Error,
              Resources.Forms_MainForm_ConnectionBroken,
              ToolTipIcon.Error
            );
            break;
        }
      }
    }

    /// <summary>
    /// At startup, missing connection settings open the welcome dialog. TryConnection, used after a
    /// settings change, shows the no-config dialog in that case instead.
    /// </summary>
    private void TryConnectionOnStartup() {
      if (ConfigSettings.CurrentSettings.IsConnectionConfigured) {
        // Connection parameters are configured.
        TryConnection();
      }
      else {
        // Connection parameters are missing.
        WelcomeDialog.ShowWelcomeDialog(this);
      }
    }

    /// <summary>
    /// A null password means the user cancelled the login dialog. No connection is attempted then
    /// and nothing is reported.
    /// </summary>
    private void TryConnection() {
      ConfigSettings settings = ConfigSettings.CurrentSettings;

      if (settings.IsConnectionConfigured) {
        // Connection parameters are configured.
        string password = DeterminePassword();
        if (password != null) {
          StartConnection(
            settings.HostAddress,
            settings.HostPort,
            settings.LoginId,
            password
          );
        }
      }
      else {
        // Connection parameters are missing.
        NoConfigDialog.ShowNoConfigDialog(this);
      }
    }

    /// <summary>
    /// Only a null saved password triggers the login prompt. A saved empty string is returned as
    /// is.
    /// </summary>
    private string DeterminePassword() {
      string password = ConfigSettings.CurrentSettings.LoginPassword;

      if (password == null) {
        // No saved password. Query a password.
        password = ShowLoginDialog();
      }

      return password;
    }

    /// <summary>
    /// The password is read inside the using block, before the dialog is disposed. It is saved to
    /// settings only when the user confirms with OK and ticks the save option. Cancel returns null.
    /// </summary>
    private string ShowLoginDialog() {
      using (LoginDialog loginDialog = new LoginDialog(
        ConfigSettings.CurrentSettings.LoginId
      )) {
        DialogResult dr = loginDialog.ShowDialog(this);
        if (dr == DialogResult.OK) {
          if (loginDialog.SavePassword) {
            // Save password.
            ConfigSettings.CurrentSettings.LoginPassword = loginDialog.Password;
            ConfigSettings.SaveCurrentSettings();
          }
          return loginDialog.Password;
        }
        else {
          return null;
        }
      }
    }

    /// <summary>
    /// Hands the account data to the controller. The connection outcome arrives later through the
    /// ConnectionStarted event and the service's connection state and error events.
    /// </summary>
    private void StartConnection(
      string hostAddress,
      int hostPort,
      string loginId,
      string loginPassword
    ) {
      uciController.StartConnectionWithAccountInfo(
        hostAddress, hostPort, loginId, loginPassword
      );
    }

    /// <summary>
    /// If the dialog is already showing, it is brought to the front instead of being shown again.
    /// ShowDialog on a form that is already visible throws InvalidOperationException.
    /// </summary>
    private void ShowAboutDialog() {
      if (aboutDialog == null) {
        aboutDialog = new AboutDialog();
      }
      if (aboutDialog.Visible) {
        aboutDialog.Activate();
      }
      else {
        aboutDialog.ShowDialog(this);
      }
    }

    private void ShowSettingsDialog() {
      this.ShowSettingsDialog(false);
    }

    /// <summary>
    /// Edits are made on a clone of the current settings, so Cancel or an unchanged OK leaves the
    /// live settings untouched. Only OK with Changed set replaces and saves them. After saving, the
    /// hotkey is registered again if its setting changed, and a new connection is tried if
    /// ReconnectRequired is set.
    /// </summary>
    internal void ShowSettingsDialog(bool showConnectionTab) {
      if (settingsDialog == null) {
        settingsDialog = new SettingsDialog();
      }
      if (showConnectionTab) {
        settingsDialog.SelectConnectionTab();
      }
      if (settingsDialog.Visible) {
        settingsDialog.Activate();
      }
      else {
        // Load settings into settings dialog.
        ConfigSettings settings = ConfigSettings.CurrentSettingsClone;
        settingsDialog.LoadSettings(settings);

        DialogResult dr = settingsDialog.ShowDialog(this);
        if (dr == DialogResult.OK && settings.Changed) {
          // Get settings from settings dialog.
          ConfigSettings.CurrentSettingsClone = settings;
          ConfigSettings.SaveCurrentSettings();

          // Update the hotkey, if hotkey setting changed.
          if (settings.HotkeyChanged) {
            RegisterHotkey();
          }

          // Try a reconnect, if crucial settings where changed.
          if (settings.ReconnectRequired) {
            TryConnection();
          }
        }
      }
    }

    /// <summary>
    /// Shown only when error notifications are enabled. The hotkey warnings also go through here,
    /// so they are muted by the same setting.
    /// </summary>
    private void ShowBalloonTipError(
      string title,
      string text,
      ToolTipIcon icon
    ) {
      if (ConfigSettings.CurrentSettings.ShowErrorNotifications) {
        trayIcon.ShowBalloonTip(TOOL_TIP_DURATION, title, text, icon);
      }
    }

    /// <summary>
    /// Repeats the ShowCallNotification check already made in uciService_ReceiveCallState.
    /// </summary>
    private void ShowBalloonTipCall(
      string title,
      string text,
      ToolTipIcon icon
    ) {
      if (ConfigSettings.CurrentSettings.ShowCallNotification) {
        trayIcon.ShowBalloonTip(TOOL_TIP_DURATION, title, text, icon);
      }
    }

    /// <summary>
    /// Shown only when fax notifications are enabled.
    /// </summary>
    private void ShowBalloonTipFax(
      string title,
      string text,
      ToolTipIcon icon
    ) {
      if (ConfigSettings.CurrentSettings.ShowFaxNotification) {
        trayIcon.ShowBalloonTip(TOOL_TIP_DURATION, title, text, icon);
      }
    }

    /// <summary>
    /// Unlike the other balloon helpers, this one checks no setting, so authentication failures are
    /// always shown.
    /// </summary>
    private void ShowBalloonTipAuth(
      string title,
      string text,
      ToolTipIcon icon
    ) {
      trayIcon.ShowBalloonTip(TOOL_TIP_DURATION, title, text, icon);
    }

    /// <summary>
    /// Handles click on "info" menu item.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void infoToolStripMenuItem_Click(object sender, EventArgs e) {
      ShowAboutDialog();
    }

    /// <summary>
    /// Handles click on "quit" menu item.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void quitToolStripMenuItem_Click(object sender, EventArgs e) {
      // Close raises FormClosing and then FormClosed, where the hotkey, tray icon and controller
      // are cleaned up.
      Close();
    }

    /// <summary>
    /// Handles mouse down (left mouse click).
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">MouseEventArgs</param>
    private void MainForm_MouseDown(object sender, MouseEventArgs e) {
      // Releasing mouse capture and then feeding the form a non-client button-down on the caption
      // makes a left-drag anywhere on the form move the window like a title-bar drag.
      if (e.Button == MouseButtons.Left) {
        Capture = false;
        // WM_NCLBUTTONDOWN on HTCAPTION.
        Message m = Message.Create(Handle, 0xA1, (IntPtr) 2, IntPtr.Zero);
        WndProc(ref m);
      }
    }

    /// <summary>
    /// Handles the FormClosed event.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">FormClosedEventArgs</param>
    private void MainForm_FormClosed(object sender, FormClosedEventArgs e) {
      // Unregister hotkey.
      if (hotkey != null) {
        // Guarded because the hotkey object may not exist.
        hotkey.UnregisterHotkey();
      }
      // Mono's NotifyIcon does not join the components container; undisposed, it blocks the exit.
      trayIcon.Dispose();

      // Remove ucontroller and uciservice listeners.
      RemoveUciServiceEventListeners();

      // Stop the uci controller and uci service.
      ExitUciController();
    }

    /// <summary>
    /// Handles clicks on the "settings" menu item.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void settingsToolStripMenuItem_Click(object sender, EventArgs e) {
      ShowSettingsDialog();
    }

    /// <summary>
    /// Handles key presses in the "quick dial" text box.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">KeyPressEventArgs</param>
    private void quickDialToolStripTextBox_KeyPress(object sender, KeyPressEventArgs e) {
      // Enter arrives as '\r'. Marking it handled stops the text box from processing the key any
      // further.
      if (e.KeyChar == '\r') {
        PlaceCallIfNotAlreadyPlacingCall(quickDialToolStripTextBox.Text);
        e.Handled = true;
      }
    }

    /// <summary>
    /// Sets the not connected state.
    /// </summary>
    private void SetNotConnectedState() {
      // The quick-dial submenu is disabled whenever there is no connection.
      SetQuickDialToolstripMenuItem(false);

      trayIcon.Text = Resources.Forms_MainForm_TrayIcon_ToolTip_Disconnected;
      trayIcon.Icon = Resources.icon_tray_grey;
    }

    /// <summary>
    /// Sets the connected state.
    /// </summary>
    private void SetConnectedState() {
      SetQuickDialToolstripMenuItem(true);

      trayIcon.Text = Resources.Forms_MainForm_TrayIcon_ToolTip_Connected;
      trayIcon.Icon = Resources.icon_tray;
    }

    /// <summary>
    /// Delegate type used to re-invoke SetQuickDialToolstripMenuItem on the menu's owning thread.
    /// </summary>
    public delegate void SetQuickDialToolstripMenuItemDelegate(bool enabled);
    /// <summary>
    /// When called from a thread other than the one that owns the menu, the method re-invokes
    /// itself synchronously through Invoke. This needs a window handle, which is why the
    /// constructor creates one before connecting.
    /// </summary>
    public void SetQuickDialToolstripMenuItem(bool enabled) {
      if (trayContextMenu.InvokeRequired) {
        SetQuickDialToolstripMenuItemDelegate d = SetQuickDialToolstripMenuItem;
        Invoke(d, new object[] { enabled });
      }
      else {
        quickDialToolStripMenuItem.Enabled = enabled;
      }
    }

    /// <summary>
    /// Handles the click on the destination menu item.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">EventArgs</param>
    private void destinationToolStripMenuItem_Click(object sender, EventArgs e) {
      // Dials whatever is currently typed in the quick-dial text box, sharing the same guard as
      // the Enter key and the hotkey.
      PlaceCallIfNotAlreadyPlacingCall(quickDialToolStripTextBox.Text);
    }

    /// <summary>
    /// Places a call to the number specified by parameter.
    /// </summary>
    /// <param name="targetNumber">target number</param>
    private bool PlaceCall(string targetNumber) {
      // Success requires a non-empty target and a non-empty call id from the service. The menu is
      // hidden only on success, so the user can correct the number and retry. Any exception is
      // logged and turns into false.
      if (!string.IsNullOrEmpty(targetNumber)) {
        try {
          string uid = uciService.PlaceCallWithPhone(targetNumber, "", "");
          if (!string.IsNullOrEmpty(uid)) {
            trayContextMenu.Hide();
            return true;
          }
        }
        catch (Exception ex) {
          log.Warn("PlaceCall: Failed to place call.", ex);
        }
      }
      return false;
    }

    /// <summary>
    /// Check lock before invoking PlaceCall().
    /// </summary>
    /// <param name="targetNumber">Target number</param>
    /// <returns>True if place call was not aborted.</returns>
    private bool PlaceCallIfNotAlreadyPlacingCall(string targetNumber) {
      // CompareExchange sets the flag to 1 only if it was 0, and returns the old value. For
      // example, if the hotkey fires while a menu-started call is running, it sees 1 and returns
      // false without dialing. The finally block clears the flag even if PlaceCall throws.
      if (Interlocked.CompareExchange(ref placingCall, 1, 0) == 0) {
        try {
          return PlaceCall(targetNumber);
        }
        finally {
          placingCall = 0;
        }
      }
      else {
        log.Info("PlaceCallIfNotAlreadyPlacingCall: Aborting; another place call is just taking place.");
      }
      return false;
    }

    /// <summary>
    /// Handles all received messages.
    /// </summary>
    /// <param name="m">Message</param>
    protected override void WndProc(ref Message m) {
      switch (m.Msg) {
        // WM_HOTKEY
        case 0x0312:
          // For hotkey messages, the low 16 bits of WParam carry the hotkey id, which is compared
          // with the registered one. An empty selection and a failed or skipped call each show a
          // warning balloon. The menu paths show nothing on failure.
          if ((short) m.WParam.ToInt32() == hotkey.Id) {
            // User has pressed the defined key.

            string selectedNumber = hotkey.GetSelectedText();

            if (string.IsNullOrEmpty(selectedNumber)) {
              ShowBalloonTipError(
                Resources.Forms_MainForm_HotkeyDialFailed_Title,
                Resources.Forms_MainForm_HotkeyDialGetNumberFailed_Text,
                ToolTipIcon.Warning
              );
            }
            else if (!PlaceCallIfNotAlreadyPlacingCall(selectedNumber)) {
              ShowBalloonTipError(
                Resources.Forms_MainForm_HotkeyDialFailed_Title,
                Resources.Forms_MainForm_HotkeyDialPlaceCallFailed_Text,
                ToolTipIcon.Warning
              );
            }
          }
          break;

        default:
          // Every other message, including the caption click sent by MainForm_MouseDown, goes to
          // the default handling.
          base.WndProc(ref m);
          break;
      }
    }

    /// <summary>
    /// Handles the FormClosing event.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">FormClosingEventArgs</param>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // Disposes the components container, which owns the context menu and the tray icon.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.trayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.quickDialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.destinationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.quickDialToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
      this.quickDialToolStripLabel = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
      this.trayContextMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // trayContextMenu
      // 
      this.trayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.toolStripSeparator2,
            this.settingsToolStripMenuItem,
            this.toolStripSeparator3,
            this.quickDialToolStripMenuItem,
            this.toolStripSeparator1,
            this.quitToolStripMenuItem});
      this.trayContextMenu.Name = "trayContextMenu";
      resources.ApplyResources(this.trayContextMenu, "trayContextMenu");
      // 
      // infoToolStripMenuItem
      // 
      this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
      resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
      this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // settingsToolStripMenuItem
      // 
      this.settingsToolStripMenuItem.Image = global::Cyteren.WinClient.Properties.Resources.icon_prefs;
      this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
      resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
      this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // quickDialToolStripMenuItem
      // 
      this.quickDialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.destinationToolStripMenuItem,
            this.quickDialToolStripTextBox,
            this.quickDialToolStripLabel});
      resources.ApplyResources(this.quickDialToolStripMenuItem, "quickDialToolStripMenuItem");
      this.quickDialToolStripMenuItem.Image = global::Cyteren.WinClient.Properties.Resources.icon_schnellwahl;
      this.quickDialToolStripMenuItem.Name = "quickDialToolStripMenuItem";
      // 
      // destinationToolStripMenuItem
      // 
      this.destinationToolStripMenuItem.Image = global::Cyteren.WinClient.Properties.Resources.icon_hoerer_gruen;
      this.destinationToolStripMenuItem.Name = "destinationToolStripMenuItem";
      resources.ApplyResources(this.destinationToolStripMenuItem, "destinationToolStripMenuItem");
      this.destinationToolStripMenuItem.Click += new System.EventHandler(this.destinationToolStripMenuItem_Click);
      // 
      // quickDialToolStripTextBox
      // 
      this.quickDialToolStripTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.quickDialToolStripTextBox, "quickDialToolStripTextBox");
      this.quickDialToolStripTextBox.Name = "quickDialToolStripTextBox";
      this.quickDialToolStripTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.quickDialToolStripTextBox_KeyPress);
      // 
      // quickDialToolStripLabel
      // 
      this.quickDialToolStripLabel.Image = global::Cyteren.WinClient.Properties.Resources.icon_hoerer_gruen;
      this.quickDialToolStripLabel.Name = "quickDialToolStripLabel";
      resources.ApplyResources(this.quickDialToolStripLabel, "quickDialToolStripLabel");
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // quitToolStripMenuItem
      // 
      this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
      resources.ApplyResources(this.quitToolStripMenuItem, "quitToolStripMenuItem");
      this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
      // 
      // trayIcon
      // 
      this.trayIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      resources.ApplyResources(this.trayIcon, "trayIcon");
      this.trayIcon.ContextMenuStrip = this.trayContextMenu;
      // 
      // MainForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MainForm";
      this.ShowInTaskbar = false;
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.trayContextMenu.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

  }

}
