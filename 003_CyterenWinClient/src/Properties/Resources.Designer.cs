namespace Cyteren.WinClient.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cyteren.WinClient.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

		internal static string FaxState_Busy {
            get {
                return ResourceManager.GetString("FaxState_Busy", resourceCulture);
            }
        }
        
		internal static string FaxState_Failed {
            get {
                return ResourceManager.GetString("FaxState_Failed", resourceCulture);
            }
        }

		internal static string FaxState_NoAnswer {
            get {
                return ResourceManager.GetString("FaxState_NoAnswer", resourceCulture);
            }
        }

		internal static string FaxState_NoFile {
            get {
                return ResourceManager.GetString("FaxState_NoFile", resourceCulture);
            }
        }

		internal static string FaxState_NoNumber {
            get {
                return ResourceManager.GetString("FaxState_NoNumber", resourceCulture);
            }
        }

		internal static string FaxState_Proceeding {
            get {
                return ResourceManager.GetString("FaxState_Proceeding", resourceCulture);
            }
        }

		internal static string FaxState_Sending {
            get {
                return ResourceManager.GetString("FaxState_Sending", resourceCulture);
            }
        }

		internal static string FaxState_Sent {
            get {
                return ResourceManager.GetString("FaxState_Sent", resourceCulture);
            }
        }

		internal static string FaxState_Title {
            get {
                return ResourceManager.GetString("FaxState_Title", resourceCulture);
            }
        }

		internal static string FaxState_Waiting {
            get {
                return ResourceManager.GetString("FaxState_Waiting", resourceCulture);
            }
        }

        internal static string Forms_MainForm_AuthenticationFailed_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_AuthenticationFailed_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_AuthenticationFailed_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_AuthenticationFailed_Title", resourceCulture);
            }
        }

        internal static string Forms_MainForm_Connected_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_Connected_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_Connected_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_Connected_Title", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_ConnectionBroken {
            get {
                return ResourceManager.GetString("Forms_MainForm_ConnectionBroken", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_ConnectionClosed {
            get {
                return ResourceManager.GetString("Forms_MainForm_ConnectionClosed", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_HotkeyDialFailed_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_HotkeyDialFailed_Title", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_HotkeyDialGetNumberFailed_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_HotkeyDialGetNumberFailed_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_HotkeyDialPlaceCallFailed_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_HotkeyDialPlaceCallFailed_Text", resourceCulture);
            }
        }

        internal static string Forms_MainForm_IncomingCall_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_IncomingCall_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_IncomingCall_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_IncomingCall_Title", resourceCulture);
            }
        }

		internal static string Forms_MainForm_NetworkFailureLogin {
            get {
                return ResourceManager.GetString("Forms_MainForm_NetworkFailureLogin", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_NewSettingsInfo_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_NewSettingsInfo_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_NewSettingsInfo_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_NewSettingsInfo_Title", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_RceivedReset {
            get {
                return ResourceManager.GetString("Forms_MainForm_RceivedReset", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_ReconnectRequired_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_ReconnectRequired_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_ReconnectRequired_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_ReconnectRequired_Title", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_SettingsFileInvalid_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_SettingsFileInvalid_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_SettingsFileInvalid_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_SettingsFileInvalid_Title", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_SettingsLoadError_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_SettingsLoadError_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_SettingsLoadError_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_SettingsLoadError_Title", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_SettingsWriteError_Text {
            get {
                return ResourceManager.GetString("Forms_MainForm_SettingsWriteError_Text", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_SettingsWriteError_Title {
            get {
                return ResourceManager.GetString("Forms_MainForm_SettingsWriteError_Title", resourceCulture);
            }
        }

        internal static string Forms_MainForm_TrayIcon_ToolTip_Connected {
            get {
                return ResourceManager.GetString("Forms_MainForm_TrayIcon_ToolTip_Connected", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_TrayIcon_ToolTip_Connecting {
            get {
                return ResourceManager.GetString("Forms_MainForm_TrayIcon_ToolTip_Connecting", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_TrayIcon_ToolTip_Disconnected {
            get {
                return ResourceManager.GetString("Forms_MainForm_TrayIcon_ToolTip_Disconnected", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_TrayIcon_ToolTip_Disconnecting {
            get {
                return ResourceManager.GetString("Forms_MainForm_TrayIcon_ToolTip_Disconnecting", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_TrayIcon_ToolTip_Error {
            get {
                return ResourceManager.GetString("Forms_MainForm_TrayIcon_ToolTip_Error", resourceCulture);
            }
        }
        
        internal static string Forms_MainForm_UnknownNumber {
            get {
                return ResourceManager.GetString("Forms_MainForm_UnknownNumber", resourceCulture);
            }
        }

        internal static string Forms_SettingsDialog_Invalid_LoginId {
            get {
                return ResourceManager.GetString("Forms_SettingsDialog_Invalid_LoginId", resourceCulture);
            }
        }
        
        internal static string Forms_SettingsDialog_Invalid_ServerAddress {
            get {
                return ResourceManager.GetString("Forms_SettingsDialog_Invalid_ServerAddress", resourceCulture);
            }
        }
        
        internal static string Forms_SettingsDialog_Invalid_Title {
            get {
                return ResourceManager.GetString("Forms_SettingsDialog_Invalid_Title", resourceCulture);
            }
        }
        
        internal static string Forms_SettingsDialog_RepeatAction {
            get {
                return ResourceManager.GetString("Forms_SettingsDialog_RepeatAction", resourceCulture);
            }
        }

        internal static string Forms_SettingsDialog_SavePassowrd_Title {
            get {
                return ResourceManager.GetString("Forms_SettingsDialog_SavePassowrd_Title", resourceCulture);
            }
        }
        
        internal static string Forms_SettingsDialog_SavePassword_Text {
            get {
                return ResourceManager.GetString("Forms_SettingsDialog_SavePassword_Text", resourceCulture);
            }
        }

		/// <summary>
        ///   Sucht eine lokalisierte Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_hoerer_gruen {
            get {
                object obj = ResourceManager.GetObject("icon_hoerer_gruen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_prefs {
            get {
                object obj = ResourceManager.GetObject("icon_prefs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Symbol.
        /// </summary>
        internal static System.Drawing.Icon icon_program {
            get {
                object obj = ResourceManager.GetObject("icon_program", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_schnellwahl {
            get {
                object obj = ResourceManager.GetObject("icon_schnellwahl", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Symbol.
        /// </summary>
        internal static System.Drawing.Icon icon_tray {
            get {
                object obj = ResourceManager.GetObject("icon_tray", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Symbol.
        /// </summary>
        internal static System.Drawing.Icon icon_tray_grey {
            get {
                object obj = ResourceManager.GetObject("icon_tray_grey", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

		internal static string Program_ApplicationError_MissingNetFramework {
            get {
                return ResourceManager.GetString("Program_ApplicationError_MissingNetFramework", resourceCulture);
            }
        }

		internal static string Program_ApplicationError_Title {
            get {
                return ResourceManager.GetString("Program_ApplicationError_Title", resourceCulture);
            }
        }

		internal static string Program_Name {
            get {
                return ResourceManager.GetString("Program_Name", resourceCulture);
            }
        }

		internal static string Program_UnhandledApplicationError_Title {
            get {
                return ResourceManager.GetString("Program_UnhandledApplicationError_Title", resourceCulture);
            }
        }
        
		internal static string Server_Name {
			get {
				return ResourceManager.GetString("Server_Name", resourceCulture);
			}
		}
    }
}
