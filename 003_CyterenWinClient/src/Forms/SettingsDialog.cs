/*
 * Provides the modal dialog for editing the client's connection, notification, fax and hotkey
 * settings on a ConfigSettings object. The caller first passes the object to LoadSettings, which
 * fills the controls while m_Loading suppresses the save-password prompt, and keeps a reference to
 * it. Pressing OK runs CheckValues and, only if both checks pass, ApplySettings, which writes
 * every control back into that same object before the dialog closes with DialogResult.OK. The
 * hotkey is stored as an integer value from the combo box entries plus a modifier bit mask built
 * from four checkboxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using log4net;

using Cyteren.WinClient.Settings;
using Cyteren.WinClient.Properties;

namespace Cyteren.WinClient.Forms
{
    /// <summary>
    /// Dialog zum einstellen der ClientEinstellungen
    /// </summary>
    public class SettingsDialog : Form
    {
        /// <summary>
        /// Container that owns the tooltip component (it is created with this container) so that
        /// Dispose releases it together with the form.
        /// </summary>
        private IContainer components;
        private Button buttonCancel;
        private OpenFileDialog openFileDialog;
        private Button buttonOK;
        private TabPage tabPageGeneral;
        private CheckBox chkAutoStartFolder;
        private CheckBox chkBoxShowErrorNotification;
        private TabControl tabCtrlSettings;
        private TabPage tabPageConnection;
        private TextBox txtBoxNetworkHost;
        private Label label3;
        private CheckBox chkBoxSavePW;
        private TextBox txtBoxUserPW;
        private TextBox txtBoxUserName;
        private Label label4;
        private GroupBox grpSysNotification;
        private CheckBox chkFaxNotification;
        private CheckBox chkCallNotification;
        private CheckBox chkCommitRequired;
        private CheckBox chkParseNumber;
        private GroupBox groupBox1;
        private ToolTip toolTips;
        private TabPage tabPageHotkey;
        private GroupBox groupBox2;
        private CheckBox checkBoxModWin;
        private Label label6;
        private Label label5;
        private Label label1;
        private CheckBox checkBoxModShift;
        private CheckBox checkBoxModAlt;
        private CheckBox checkBoxModCtrl;
        private Label lblHotkeyNModifier;
        private ComboBox cbxHotkey;
        private CheckBox chxHotkeyDialing;
        private TextBox txtBoxServerPort;
        private Label label2;
        /// <summary>
        /// True only while LoadSettings is filling the controls, so that
        /// chkBoxSavePW_CheckedChanged does not ask the user to confirm a value that was already
        /// saved.
        /// </summary>
        private bool m_Loading = false;

        /// <summary>
        /// Object received by LoadSettings; ApplySettings writes into it, so LoadSettings must run
        /// before OK is pressed or ApplySettings is called.
        /// </summary>
        private ConfigSettings configSettings;

        /// <summary>
        /// Aufräumen aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">true wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, where managed components must not
            // be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CodeGeneriert vom WindowsFormsDesigner
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkCommitRequired = new System.Windows.Forms.CheckBox();
            this.chkParseNumber = new System.Windows.Forms.CheckBox();
            this.grpSysNotification = new System.Windows.Forms.GroupBox();
            this.chkFaxNotification = new System.Windows.Forms.CheckBox();
            this.chkCallNotification = new System.Windows.Forms.CheckBox();
            this.chkBoxShowErrorNotification = new System.Windows.Forms.CheckBox();
            this.chkAutoStartFolder = new System.Windows.Forms.CheckBox();
            this.tabCtrlSettings = new System.Windows.Forms.TabControl();
            this.tabPageConnection = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBoxServerPort = new System.Windows.Forms.TextBox();
            this.chkBoxSavePW = new System.Windows.Forms.CheckBox();
            this.txtBoxUserPW = new System.Windows.Forms.TextBox();
            this.txtBoxNetworkHost = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBoxUserName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageHotkey = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxModWin = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxModShift = new System.Windows.Forms.CheckBox();
            this.checkBoxModAlt = new System.Windows.Forms.CheckBox();
            this.checkBoxModCtrl = new System.Windows.Forms.CheckBox();
            this.lblHotkeyNModifier = new System.Windows.Forms.Label();
            this.cbxHotkey = new System.Windows.Forms.ComboBox();
            this.chxHotkeyDialing = new System.Windows.Forms.CheckBox();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.tabPageGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpSysNotification.SuspendLayout();
            this.tabCtrlSettings.SuspendLayout();
            this.tabPageConnection.SuspendLayout();
            this.tabPageHotkey.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.AddExtension = false;
            this.openFileDialog.FileName = "client.cer";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupBox1);
            this.tabPageGeneral.Controls.Add(this.grpSysNotification);
            this.tabPageGeneral.Controls.Add(this.chkAutoStartFolder);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkCommitRequired);
            this.groupBox1.Controls.Add(this.chkParseNumber);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkCommitRequired
            // 
            resources.ApplyResources(this.chkCommitRequired, "chkCommitRequired");
            this.chkCommitRequired.Name = "chkCommitRequired";
            this.toolTips.SetToolTip(this.chkCommitRequired, resources.GetString("chkCommitRequired.ToolTip"));
            this.chkCommitRequired.UseVisualStyleBackColor = true;
            // 
            // chkParseNumber
            // 
            resources.ApplyResources(this.chkParseNumber, "chkParseNumber");
            this.chkParseNumber.Name = "chkParseNumber";
            this.toolTips.SetToolTip(this.chkParseNumber, resources.GetString("chkParseNumber.ToolTip"));
            this.chkParseNumber.UseVisualStyleBackColor = true;
            // 
            // grpSysNotification
            // 
            this.grpSysNotification.Controls.Add(this.chkFaxNotification);
            this.grpSysNotification.Controls.Add(this.chkCallNotification);
            this.grpSysNotification.Controls.Add(this.chkBoxShowErrorNotification);
            resources.ApplyResources(this.grpSysNotification, "grpSysNotification");
            this.grpSysNotification.Name = "grpSysNotification";
            this.grpSysNotification.TabStop = false;
            // 
            // chkFaxNotification
            // 
            resources.ApplyResources(this.chkFaxNotification, "chkFaxNotification");
            this.chkFaxNotification.Name = "chkFaxNotification";
            this.toolTips.SetToolTip(this.chkFaxNotification, resources.GetString("chkFaxNotification.ToolTip"));
            this.chkFaxNotification.UseVisualStyleBackColor = true;
            // 
            // chkCallNotification
            // 
            resources.ApplyResources(this.chkCallNotification, "chkCallNotification");
            this.chkCallNotification.Name = "chkCallNotification";
            this.toolTips.SetToolTip(this.chkCallNotification, resources.GetString("chkCallNotification.ToolTip"));
            this.chkCallNotification.UseVisualStyleBackColor = true;
            // 
            // chkBoxShowErrorNotification
            // 
            resources.ApplyResources(this.chkBoxShowErrorNotification, "chkBoxShowErrorNotification");
            this.chkBoxShowErrorNotification.Name = "chkBoxShowErrorNotification";
            this.toolTips.SetToolTip(this.chkBoxShowErrorNotification, resources.GetString("chkBoxShowErrorNotification.ToolTip"));
            this.chkBoxShowErrorNotification.UseVisualStyleBackColor = true;
            // 
            // chkAutoStartFolder
            // 
            resources.ApplyResources(this.chkAutoStartFolder, "chkAutoStartFolder");
            this.chkAutoStartFolder.Name = "chkAutoStartFolder";
            this.toolTips.SetToolTip(this.chkAutoStartFolder, resources.GetString("chkAutoStartFolder.ToolTip"));
            this.chkAutoStartFolder.UseVisualStyleBackColor = true;
            // 
            // tabCtrlSettings
            // 
            this.tabCtrlSettings.Controls.Add(this.tabPageGeneral);
            this.tabCtrlSettings.Controls.Add(this.tabPageConnection);
            this.tabCtrlSettings.Controls.Add(this.tabPageHotkey);
            resources.ApplyResources(this.tabCtrlSettings, "tabCtrlSettings");
            this.tabCtrlSettings.Name = "tabCtrlSettings";
            this.tabCtrlSettings.SelectedIndex = 0;
            // 
            // tabPageConnection
            // 
            this.tabPageConnection.Controls.Add(this.label2);
            this.tabPageConnection.Controls.Add(this.txtBoxServerPort);
            this.tabPageConnection.Controls.Add(this.chkBoxSavePW);
            this.tabPageConnection.Controls.Add(this.txtBoxUserPW);
            this.tabPageConnection.Controls.Add(this.txtBoxNetworkHost);
            this.tabPageConnection.Controls.Add(this.label3);
            this.tabPageConnection.Controls.Add(this.txtBoxUserName);
            this.tabPageConnection.Controls.Add(this.label4);
            resources.ApplyResources(this.tabPageConnection, "tabPageConnection");
            this.tabPageConnection.Name = "tabPageConnection";
            this.tabPageConnection.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTips.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // txtBoxServerPort
            // 
            resources.ApplyResources(this.txtBoxServerPort, "txtBoxServerPort");
            this.txtBoxServerPort.Name = "txtBoxServerPort";
            // 
            // chkBoxSavePW
            // 
            resources.ApplyResources(this.chkBoxSavePW, "chkBoxSavePW");
            this.chkBoxSavePW.Name = "chkBoxSavePW";
            this.toolTips.SetToolTip(this.chkBoxSavePW, resources.GetString("chkBoxSavePW.ToolTip"));
            this.chkBoxSavePW.UseVisualStyleBackColor = true;
            this.chkBoxSavePW.CheckedChanged += new System.EventHandler(this.chkBoxSavePW_CheckedChanged);
            // 
            // txtBoxUserPW
            // 
            resources.ApplyResources(this.txtBoxUserPW, "txtBoxUserPW");
            this.txtBoxUserPW.Name = "txtBoxUserPW";
            this.txtBoxUserPW.UseSystemPasswordChar = true;
            //
            // txtBoxNetworkHost
            // 
            resources.ApplyResources(this.txtBoxNetworkHost, "txtBoxNetworkHost");
            this.txtBoxNetworkHost.Name = "txtBoxNetworkHost";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTips.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // txtBoxUserName
            // 
            resources.ApplyResources(this.txtBoxUserName, "txtBoxUserName");
            this.txtBoxUserName.Name = "txtBoxUserName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTips.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // tabPageHotkey
            // 
            this.tabPageHotkey.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPageHotkey, "tabPageHotkey");
            this.tabPageHotkey.Name = "tabPageHotkey";
            this.tabPageHotkey.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxModWin);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.checkBoxModShift);
            this.groupBox2.Controls.Add(this.checkBoxModAlt);
            this.groupBox2.Controls.Add(this.checkBoxModCtrl);
            this.groupBox2.Controls.Add(this.lblHotkeyNModifier);
            this.groupBox2.Controls.Add(this.cbxHotkey);
            this.groupBox2.Controls.Add(this.chxHotkeyDialing);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkBoxModWin
            // 
            resources.ApplyResources(this.checkBoxModWin, "checkBoxModWin");
            this.checkBoxModWin.Name = "checkBoxModWin";
            this.checkBoxModWin.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxModShift
            // 
            resources.ApplyResources(this.checkBoxModShift, "checkBoxModShift");
            this.checkBoxModShift.Name = "checkBoxModShift";
            this.checkBoxModShift.UseVisualStyleBackColor = true;
            // 
            // checkBoxModAlt
            // 
            resources.ApplyResources(this.checkBoxModAlt, "checkBoxModAlt");
            this.checkBoxModAlt.Name = "checkBoxModAlt";
            this.checkBoxModAlt.UseVisualStyleBackColor = true;
            // 
            // checkBoxModCtrl
            // 
            resources.ApplyResources(this.checkBoxModCtrl, "checkBoxModCtrl");
            this.checkBoxModCtrl.Name = "checkBoxModCtrl";
            this.checkBoxModCtrl.UseVisualStyleBackColor = true;
            // 
            // lblHotkeyNModifier
            // 
            resources.ApplyResources(this.lblHotkeyNModifier, "lblHotkeyNModifier");
            this.lblHotkeyNModifier.Name = "lblHotkeyNModifier";
            // 
            // cbxHotkey
            // 
            this.cbxHotkey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHotkey.FormattingEnabled = true;
            this.cbxHotkey.Items.AddRange(new object[] {
            resources.GetString("cbxHotkey.Items"),
            resources.GetString("cbxHotkey.Items1"),
            resources.GetString("cbxHotkey.Items2"),
            resources.GetString("cbxHotkey.Items3"),
            resources.GetString("cbxHotkey.Items4"),
            resources.GetString("cbxHotkey.Items5"),
            resources.GetString("cbxHotkey.Items6"),
            resources.GetString("cbxHotkey.Items7"),
            resources.GetString("cbxHotkey.Items8"),
            resources.GetString("cbxHotkey.Items9"),
            resources.GetString("cbxHotkey.Items10"),
            resources.GetString("cbxHotkey.Items11"),
            resources.GetString("cbxHotkey.Items12"),
            resources.GetString("cbxHotkey.Items13"),
            resources.GetString("cbxHotkey.Items14"),
            resources.GetString("cbxHotkey.Items15"),
            resources.GetString("cbxHotkey.Items16"),
            resources.GetString("cbxHotkey.Items17"),
            resources.GetString("cbxHotkey.Items18"),
            resources.GetString("cbxHotkey.Items19"),
            resources.GetString("cbxHotkey.Items20"),
            resources.GetString("cbxHotkey.Items21"),
            resources.GetString("cbxHotkey.Items22"),
            resources.GetString("cbxHotkey.Items23"),
            resources.GetString("cbxHotkey.Items24"),
            resources.GetString("cbxHotkey.Items25"),
            resources.GetString("cbxHotkey.Items26"),
            resources.GetString("cbxHotkey.Items27"),
            resources.GetString("cbxHotkey.Items28"),
            resources.GetString("cbxHotkey.Items29"),
            resources.GetString("cbxHotkey.Items30"),
            resources.GetString("cbxHotkey.Items31"),
            resources.GetString("cbxHotkey.Items32"),
            resources.GetString("cbxHotkey.Items33"),
            resources.GetString("cbxHotkey.Items34"),
            resources.GetString("cbxHotkey.Items35")});
            resources.ApplyResources(this.cbxHotkey, "cbxHotkey");
            this.cbxHotkey.Name = "cbxHotkey";
            // 
            // chxHotkeyDialing
            // 
            resources.ApplyResources(this.chxHotkeyDialing, "chxHotkeyDialing");
            this.chxHotkeyDialing.Name = "chxHotkeyDialing";
            this.toolTips.SetToolTip(this.chxHotkeyDialing, resources.GetString("chxHotkeyDialing.ToolTip"));
            this.chxHotkeyDialing.UseVisualStyleBackColor = true;
            this.chxHotkeyDialing.CheckedChanged += new System.EventHandler(this.chxHotkeyDialing_CheckedChanged);
            // 
            // toolTips
            // 
            this.toolTips.IsBalloon = true;
            // 
            // SettingsDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabCtrlSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog";
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpSysNotification.ResumeLayout(false);
            this.grpSysNotification.PerformLayout();
            this.tabCtrlSettings.ResumeLayout(false);
            this.tabPageConnection.ResumeLayout(false);
            this.tabPageConnection.PerformLayout();
            this.tabPageHotkey.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Erzeugt den Einstellungsdialog.
        /// </summary>
        public SettingsDialog()
            : base()
        {
            InitializeComponent();

            // Removes the third page added in InitializeComponent, which is tabPageHotkey, so the
            // hotkey controls are never shown, although LoadSettings and ApplySettings still read
            // and write them.
            tabCtrlSettings.TabPages.RemoveAt(2);

            // Replaces whatever icon the designer resources applied in InitializeComponent.
            Icon = Properties.Resources.icon_program;
        }

        /// <summary>
        /// Selektiert die Netzwerk Tabpage
        /// </summary>
        public void SelectConnectionTab()
        {
            // Focus setzen
            this.tabCtrlSettings.SelectedTab = this.tabPageConnection;
            // Focus is set after selecting the tab, so the host field is the control that receives
            // focus.
            this.txtBoxNetworkHost.Focus();
        }

        /// <summary>
        /// ClientSettings in die GUI laden
        /// </summary>
        /// <param name="configSettings">Die zu ladenden Configsettings</param>
        public void LoadSettings(ConfigSettings configSettings)
        {
            // Stays set until the end of this method, covering every CheckedChanged event raised
            // by the assignments below.
            m_Loading = true;

            this.configSettings = configSettings;

            // A null host is shown as an empty box; ApplySettings maps an empty box back to null,
            // so the value round-trips.
            if (configSettings.HostAddress != null)
            {
                this.txtBoxNetworkHost.Text = configSettings.HostAddress;
            }
            else
            {
               this.txtBoxNetworkHost.Text = "";
            }

            // The port is shown as its decimal text, for example 5000 becomes "5000", and is
            // parsed back in ApplySettings.
            this.txtBoxServerPort.Text = configSettings.HostPort.ToString();

            this.txtBoxUserName.Text = configSettings.LoginId;

            // Only a stored password checks the box; because m_Loading is set, the confirmation
            // prompt is skipped. A null password leaves the checkbox and text box as they are.
            if (configSettings.LoginPassword != null)
            {
                this.chkBoxSavePW.Checked = true;
                this.txtBoxUserPW.Text = configSettings.LoginPassword;
            }

            this.chkBoxShowErrorNotification.Checked = configSettings.ShowErrorNotifications;
            this.chkCallNotification.Checked = configSettings.ShowCallNotification;
            this.chkFaxNotification.Checked = configSettings.ShowFaxNotification;
            this.chkAutoStartFolder.Checked = configSettings.AutoStartWithWindows;

            this.chkParseNumber.Checked     = configSettings.FaxParseNumber;
            this.chkCommitRequired.Checked  = configSettings.FaxCommitRequired;
            this.chxHotkeyDialing.Checked   = configSettings.HotkeyDialingEnabled;

            // Must run before the loop below, which casts every combo box item to
            // KeyValuePair<string, int>.
            FillHotkeyDropDowns();

            // Selects the entry whose Value equals the stored Hotkey. For example, 0x74 selects
            // "F5" at index 4. If no entry matches, nothing is selected.
            for(int i = 0; i < this.cbxHotkey.Items.Count; i++)
            {
                KeyValuePair<string, int> item = (KeyValuePair<string, int>)this.cbxHotkey.Items[i];
                
                if(item.Value == configSettings.Hotkey)
                {
                    this.cbxHotkey.SelectedIndex = i;
                    
                    break;
                }
            }

            // Example: a stored modifier of 0x6 checks Ctrl and Shift and clears Alt and Win.
            SetModifierCheckboxes(configSettings.HotkeyModifier);

            // From here on, user changes to the save-password checkbox trigger the confirmation
            // prompt again.
            m_Loading = false;
        }

        /// <summary>
        /// Sets Checkboxes to checked depending upon the modifier integer.
        /// </summary>
        /// <param name="modifier"></param>
        private void SetModifierCheckboxes(int modifier)
        {
            // Bit layout used in both directions: Alt 0x1, Ctrl 0x2, Shift 0x4, Win 0x8; bits
            // above 0x8 are ignored.
            this.checkBoxModAlt.Checked = ((modifier & 0x0001) > 0);
            this.checkBoxModCtrl.Checked = ((modifier & 0x0002) > 0);
            this.checkBoxModWin.Checked = ((modifier & 0x0008) > 0);
            this.checkBoxModShift.Checked = ((modifier & 0x0004) > 0);
        }

        /// <summary>
        /// Returns an integer flag depending upon the checkboxes checked state.
        /// </summary>
        /// <returns></returns>
        private int GetModifierFromCheckboxes()
        {
            // Inverse of SetModifierCheckboxes; example: Ctrl and Win checked give 0x2 | 0x8 =
            // 0xA.
            int result = 0;

            if (this.checkBoxModAlt.Checked)
            {
                result |= 0x0001;
            }

            if (this.checkBoxModCtrl.Checked)
            {
                result |= 0x0002;
            }

            if (this.checkBoxModWin.Checked)
            {
                result |= 0x0008;
            }

            if (this.checkBoxModShift.Checked)
            {
                result |= 0x0004;
            }

            return result;
        }

        /// <summary>
        /// Füllt die HotkeyDropdowns mit werten.
        /// </summary>
        private void FillHotkeyDropDowns()
        {
            // Removes the resource string items added in InitializeComponent and any pairs from an
            // earlier call, so repeated loads do not duplicate entries.
            this.cbxHotkey.Items.Clear();
            
            // Each entry pairs a display label with the integer stored in configSettings.Hotkey;
            // the list holds 48 entries: F1 to F12, A to Z, then digits.
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F1.ToString(), 0x70));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F2.ToString(), 0x71));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F3.ToString(), 0x72));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F4.ToString(), 0x73));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F5.ToString(), 0x74));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F6.ToString(), 0x75));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F7.ToString(), 0x76));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F8.ToString(), 0x77));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F9.ToString(), 0x78));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F10.ToString(), 0x79));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F11.ToString(), 0x7A));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F12.ToString(), 0x7B));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.A.ToString(), 0x41));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.B.ToString(), 0x42));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.C.ToString(), 0x43));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.D.ToString(), 0x44));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.E.ToString(), 0x45));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.F.ToString(), 0x46));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.G.ToString(), 0x47));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.H.ToString(), 0x48));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.I.ToString(), 0x49));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.J.ToString(), 0x4A));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.K.ToString(), 0x4B));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.L.ToString(), 0x4C));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.M.ToString(), 0x4D));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.N.ToString(), 0x4E));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.O.ToString(), 0x4F));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.P.ToString(), 0x50));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.Q.ToString(), 0x51));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.R.ToString(), 0x52));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.S.ToString(), 0x53));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.T.ToString(), 0x54));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.U.ToString(), 0x55));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.V.ToString(), 0x56));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.W.ToString(), 0x57));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.X.ToString(), 0x58));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.Y.ToString(), 0x59));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>(Keys.Z.ToString(), 0x5A));
            // Digits use literal labels, since the Keys names for these keys are "D1" and so on;
            // "0" comes last with value 0x30.
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("1", 0x31));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("2", 0x32));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("3", 0x33));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("4", 0x34));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("5", 0x35));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("6", 0x36));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("7", 0x37));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("8", 0x38));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("9", 0x39));
            this.cbxHotkey.Items.Add(new KeyValuePair<string, int>("0", 0x30));

            // The combo box shows the pair's Key as its text; ValueMember names Value, which
            // ApplySettings reads through the cast below rather than SelectedValue.
            this.cbxHotkey.DisplayMember = "Key";
            this.cbxHotkey.ValueMember = "Value";
        }

        /// <summary>
        /// ConfigSettings aus der GUI speichern
        /// </summary>
        public void ApplySettings()
        {
            // Networkhost
            if (this.txtBoxNetworkHost.Text == String.Empty)
            {
                // Empty text becomes null, matching how LoadSettings shows a null host.
                configSettings.HostAddress = null;
            }
            else
            {
                configSettings.HostAddress = this.txtBoxNetworkHost.Text;
            }

            int port;
            // Text that does not parse, such as "abc" or an empty box, leaves the previous
            // HostPort unchanged; CheckValues does not test the port.
            if (Int32.TryParse(this.txtBoxServerPort.Text, out port))
            {
                configSettings.HostPort = port;
            }

            //Username
            configSettings.LoginId = this.txtBoxUserName.Text;

            // Without the checkbox the password is cleared to null, so a later LoadSettings leaves
            // the save box unchecked.
            if (this.chkBoxSavePW.Checked)
            {
                configSettings.LoginPassword = this.txtBoxUserPW.Text;
            }
            else
            {
                configSettings.LoginPassword = null;
            }

            // Nebenstelle hotkeyDialing
            configSettings.HotkeyDialingEnabled = this.chxHotkeyDialing.Checked;

            // Nebenstelle Hotkey
            configSettings.HotkeyModifier = GetModifierFromCheckboxes();

            // A stored hotkey that is in no entry leaves nothing selected, and is kept.
            if (this.cbxHotkey.SelectedItem != null)
            {
                // The cast holds because FillHotkeyDropDowns replaced all items with KeyValuePair
                // entries.
                configSettings.Hotkey = ((KeyValuePair<string, int>)this.cbxHotkey.SelectedItem).Value;
            }

            // Client Notifications anzeigen
            configSettings.ShowErrorNotifications = this.chkBoxShowErrorNotification.Checked;
            
            // Client CallNotifications anzeigen
            configSettings.ShowCallNotification = this.chkCallNotification.Checked;
            
            // FaxNotification anzeigen
            configSettings.ShowFaxNotification = this.chkFaxNotification.Checked;
            
            //Autostart
            configSettings.AutoStartWithWindows = this.chkAutoStartFolder.Checked;

            // Each checkbox maps to the setting that LoadSettings read it from, so loading and
            // applying with no edits leaves these values unchanged.
            configSettings.FaxCommitRequired    = chkCommitRequired.Checked;

            configSettings.FaxParseNumber       = chkParseNumber.Checked;
        }

        /// <summary>
        /// Prüft die eingaben in der GUI
        /// </summary>
        /// <returns>true wenn die Werte in Ordnung sind; andernfalls false</returns>
        public bool CheckValues()
        {
            // Only the first failing check is reported, because each check throws before the next
            // one runs.
            string errormsg = "";
            // Starts true and is cleared only after both checks pass, so any exception leads to a
            // false result.
            bool isIncorrect = true;

            try
            {
                // Only an empty host is rejected; text made of spaces passes.
                if (this.txtBoxNetworkHost.Text.Length == 0)
                {
                    errormsg = Resources.Forms_SettingsDialog_Invalid_ServerAddress + "\n" +
                    Resources.Forms_SettingsDialog_RepeatAction;
                    // The exception is used only to jump to the catch below, which shows its
                    // message to the user.
                    throw new FormatException(errormsg);
                }

                if (this.txtBoxUserName.Text.Length == 0)
                {
                    errormsg = Resources.Forms_SettingsDialog_Invalid_LoginId + "\n" +
                    Resources.Forms_SettingsDialog_RepeatAction;
                    throw new FormatException(errormsg);
                }

                isIncorrect = false;
            }
            catch (FormatException ex)
            {
                // Every catch shows the message under the same title and lets the method return
                // false.
                MessageBox.Show(ex.Message, Resources.Forms_SettingsDialog_Invalid_Title, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (OverflowException excp)
            {
                MessageBox.Show(excp.Message, Resources.Forms_SettingsDialog_Invalid_Title,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Forms_SettingsDialog_Invalid_Title, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Example: a host of "srv" and an empty user name show the login-id message and return
            // false.
            return !isIncorrect;
        }

        /// <summary>
        /// Event beim schließen des Dialogs (OK)
        /// </summary>
        /// <param name="sender">Absender</param>
        /// <param name="e">Event Info</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The OK button has no DialogResult of its own, so on invalid input the dialog stays
            // open with the user's entries intact.
            if (CheckValues())
            {
                // Writes into the object given to LoadSettings before the result is set, so the
                // caller sees the new values once the dialog returns.
                ApplySettings();
            
                // den Eigenen Dialog setzen
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                 
                // und schließen
                this.Close();
            }
        }

        /// <summary>
        /// Bei änderung der SavePW-Checkbox soll Passwort im Displayed aktiviert/deakticiert werden.
        /// </summary>
        /// <param name="sender">Absender</param>
        /// <param name="e">Event Info</param>
        private void chkBoxSavePW_CheckedChanged(object sender, EventArgs e)
        {
            // Nachfrage wenn passwort gespeichert werden soll
            if (! m_Loading)
            {
                // Answering No unchecks the box inside this handler, which raises CheckedChanged
                // again with the box cleared; that inner call skips the prompt and disables the
                // password box.
                if (this.chkBoxSavePW.Checked == true)
                {
                    DialogResult result;

                    // Shown only when the user checks the box, not when it is cleared, and not
                    // while LoadSettings runs.
                    result = MessageBox.Show(Resources.Forms_SettingsDialog_SavePassword_Text, 
                                             Resources.Forms_SettingsDialog_SavePassowrd_Title, 
                                             MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (result == DialogResult.No)
                    {
                        this.chkBoxSavePW.Checked = false;
                    }
                }
            }
            
            // Passwordtextbox je nach Checked aktivieren/deaktivieren
            this.txtBoxUserPW.Enabled = this.chkBoxSavePW.Checked;
        }

        /// <summary>
        /// Enables or disables the hotkey combo box, the four modifier checkboxes and their label
        /// together with the hotkey-dialing checkbox, so that the key and modifiers can only be
        /// edited while hotkey dialing is turned on.
        /// </summary>
        private void chxHotkeyDialing_CheckedChanged(object sender, EventArgs e)
        {
            // These controls follow the checkbox only when its state changes; LoadSettings
            // assigning the same value it already has raises no event.
            this.cbxHotkey.Enabled = chxHotkeyDialing.Checked;
            this.checkBoxModAlt.Enabled = chxHotkeyDialing.Checked;
            this.checkBoxModCtrl.Enabled = chxHotkeyDialing.Checked;
            this.checkBoxModWin.Enabled = chxHotkeyDialing.Checked;
            this.checkBoxModShift.Enabled = chxHotkeyDialing.Checked;
            this.lblHotkeyNModifier.Enabled = chxHotkeyDialing.Checked;

        }

    }
}
