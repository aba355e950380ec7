/*
 * Serializable user settings under the XML root User-Settings. They hold the login name, the
 * encrypted password, reconnect, notification, fax, autostart and hotkey options. Setters raise
 * m_Changed only for a differing value. UserName and UserSecret clear _ignoreReconnect, and every
 * other setter sets it. The password is stored only as the encrypted Secret element. A plaintext
 * Password element from an older file comes in through OldPassword, is re-encrypted and marked
 * converted, so the next ValidateValues reports Changed.
 */
using System;
using System.Xml.Serialization;
using log4net;
using Cyteren.Core.RemotingService;

namespace Cyteren.WinClient.Settings
{
	[XmlRoot("User-Settings")]
	public class UserSettings : ICloneable 
    {
		#region Variablendeklaration

		// Wird zur Steuerung der Programmlogik benutzt. Wird sie in irgendeiner Weise
		// verändert muss der Client sich auf jeden Fall neu mit dem Server verbinden.
		private bool m_Changed = false;
		/// <summary>
		/// Starts false, unlike in ServerSettings.
		/// </summary>
		private bool _ignoreReconnect = false;
		
		private string m_UserName = "";		
		private string m_UserPassword;
		private string m_UserSecret;

		private bool _autoReconnect = true;
		private bool _faxNotification = true;
		private bool _callNotification = true;
		private bool _autoStartFolder = true;
		private bool _faxCommitRequired = true;
		private bool _faxParseNumber = true;
		/// <summary>
		/// These defaults stay for values missing from the XML, e.g. hotkey 119 with modifier 0 and
		/// hotkey dialing off.
		/// </summary>
		private int _hotkey = 119;
		private bool _converted = false;
		private int _hotkeyModifier = 0;
		private bool _hotkeyDialing = false;

        #endregion

		#region Konstruktoren
		
		private void Init()
		{
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="UserSettings"/>-Klasse.
		/// </summary>
		public UserSettings()
		{
			Init();			
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="UserSettings"/>-Klasse.
		/// </summary>
		public UserSettings(ref UserSettings us)
		{
			// Copies only the changed flag, name, secret and auto-reconnect. Notification, fax,
			// autostart and hotkey options keep their defaults, and _converted stays false.
			m_Changed		= us.m_Changed;
			m_UserName		= us.m_UserName;
			m_UserSecret	= us.m_UserSecret;
			
			_autoReconnect = us._autoReconnect;
			Init();
		}
		#endregion

		#region öffentliche Methoden
		public void ValidateValues()
		{
			// Discards changes the setters recorded, including those raised while deserializing.
			// Changed ends up true only when an old plaintext password was converted, and
			// _converted is then cleared. E.g. a file with a Password element yields Changed true
			// here, and a second call yields false.
			m_Changed = this._converted;
			this._converted = false;
		}

		public virtual Object Clone() 		
		{
			return MemberwiseClone();
		}
		#endregion

		#region Eigenschaften
		[System.Xml.Serialization.XmlIgnore]
		internal bool Changed
		{
			get { return m_Changed; }
			set { m_Changed = value; }
		}

		[System.Xml.Serialization.XmlIgnore]
		internal bool IgnoreReconnect
		{
			get { return this._ignoreReconnect; }
			set { this._ignoreReconnect = value; }
		}
		
		[XmlElement("UserName")]
		public string UserName
		{
			get { return m_UserName; }
			set
			{
				// Equals is called on the current name, which starts as an empty string.
				if (!m_UserName.Equals(value))
				{ 
					m_UserName = value;
					m_Changed = true;
					this._ignoreReconnect = false;
				}
			}
		}

		/// <summary>
		/// The getter always returns null, so with IsNullable the Password element is written as a
		/// nil element and the plaintext is not written back.
		/// </summary>
		[XmlElement("Password", IsNullable = true)]
		public string OldPassword
		{ 
			get { return null; }
			set 
			{
				// A null or nil element is ignored. A value goes through UserPassword, so it lands
				// encrypted in UserSecret and raises the change flags there.
				if (value != null)
				{
					this.UserPassword = value;
					this._converted = true;
				}
			}
		}


		[XmlElement("Secret", IsNullable = true)]
		public string UserSecret
		{
			get { return this.m_UserSecret; }
			set
			{
				// A null current secret can't call Equals, hence the explicit checks. Null to "x"
				// and "x" to null are changes; "x" to "x" is not.
				if ((this.m_UserSecret == null && value != null) || ((this.m_UserSecret != null) && (value == null || !this.m_UserSecret.Equals(value))))
				{ 
					this.m_UserSecret = value;
					m_Changed = true;
					this._ignoreReconnect = false;
				}
			}
		}

		/// <summary>
		/// Plaintext view over UserSecret that is not serialized. Null passes through both ways,
		/// and setting it raises the flags only when the resulting secret differs from the stored
		/// one.
		/// </summary>
		[XmlIgnore]
		public string UserPassword
		{
			get
			{
				string secret = this.UserSecret;
				string password = null;
				if (secret != null)
				{
					password = PasswordEncryption.decrypt(secret);
				}
				return password;
			}
			set
			{
				string password = value;
				string secret = null;
				if (password != null)
				{
					secret = PasswordEncryption.encrypt(password);
				}

				this.UserSecret = secret;
			}
		}

		[XmlElement("AutoReconnect")]
		public bool AutoReconnect
		{
			get { return _autoReconnect; }
			set
			{
				if (!_autoReconnect.Equals(value))
				{
					_autoReconnect = value;
					m_Changed = true;
					// Options that don't touch the connection set _ignoreReconnect to true, the
					// opposite of UserName and UserSecret.
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("FaxNotification")]
		public bool FaxNotification
		{
			get { return this._faxNotification; }
			set
			{
				if (!this._faxNotification.Equals(value))
				{
					this._faxNotification = value;
					this.m_Changed = true;
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("CallNotification")]
		public bool CallNotification
		{
			get { return this._callNotification; }
			set
			{
				if (!this._callNotification.Equals(value))
				{
					this._callNotification = value;
					this.m_Changed = true;
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("AutostartFolder")]
		public bool AutoStartFolder
		{
			get { return this._autoStartFolder; }
			set
			{
				if (!this._autoStartFolder.Equals(value))
				{
					this._autoStartFolder = value;
					this.m_Changed = true;
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("FaxCommitRequired")]
		public bool FaxCommitRequired
		{
			get { return this._faxCommitRequired; }
			set
			{
				if (!this._faxCommitRequired.Equals(value))
				{
					this._faxCommitRequired = value;
					this.m_Changed = true;
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("FaxParseNumber")]
		public bool FaxParseNumber
		{
			get { return this._faxParseNumber; }
			set
			{
				if (!this._faxParseNumber.Equals(value))
				{
					this._faxParseNumber = value;
					this.m_Changed = true;
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("Hotkey")]
		public int Hotkey
		{
			get { return this._hotkey; }
			set
			{
				if (!this._hotkey.Equals(value))
				{
					this._hotkey = value;
					this.m_Changed = true;
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("HotkeyModifier")]
		public int HotkeyModifier
		{
			get { return this._hotkeyModifier; }
			set
			{
				if (!this._hotkeyModifier.Equals(value))
				{
					this._hotkeyModifier = value;
					this.m_Changed = true;
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("HotkeyDialing")]
		public bool HotkeyDialing
		{
			get { return this._hotkeyDialing; }
			set
			{
				if (!this._hotkeyDialing.Equals(value))
				{
					this._hotkeyDialing = value;
					this.m_Changed = true;
					this._ignoreReconnect = true;
				}
			}
		}
		#endregion			
	}
}
