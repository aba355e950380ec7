/*
 * Serializable server connection settings under the XML root Server-Settings, with change
 * tracking. Setters raise m_Changed only for a differing value. Connection values clear
 * _ignoreReconnect, while AutoConnect sets it. ValidateValues replaces the Invalid encryption mode
 * and a zero port with defaults, then recomputes Changed from those repairs and the Converted
 * flag.
 */
using System;
using System.Xml.Serialization;

namespace Cyteren.WinClient.Settings
{
	[XmlRoot("Server-Settings")]
	public class ServerSettings: ICloneable 
	{
		#region Verschachtelte Typen
		/// <summary>
		/// Invalid comes first and is the starting value, acting as the marker that ValidateValues
		/// replaces with TLS.
		/// </summary>
		public enum EncryptionMode
		{
			Invalid,
			None,
			SSL,
			TLS
		}

		public enum ProxyType
		{
			Invalid,
			None,
			Socks4,
			Socks5,
			SHTTP,
			HTTP_Polling
		}
		#endregion

		#region Variablendeklaration
		
		// Wird zur Steuerung der Programmlogik benutzt. Wird sie in irgendeiner Weise
		// verändert muss der Client sich auf jeden Fall neu mit dem Server verbinden.
		private bool m_Changed = false;
		private bool _converted = false;
		/// <summary>
		/// Starts true; ServerPort, NetworkHost, EncryptMode and ActivateClientInterface clear it
		/// on change, and AutoConnect sets it again.
		/// </summary>
		private bool _ignoreReconnect = true;
		private bool m_AutoConnect = true;

		// Der Port des Veramt Server der verwendet werden soll
		private int m_ServerPort = 0;
		// Das eigene Netzwerk um den Veramt Server herum.
		private string m_NetworkHost = "";
		// Das zu verwendende Encryption Modul
		private EncryptionMode m_EncryptionMode = EncryptionMode.Invalid;		
		// Certifikat das benutzt werden soll
		private string m_CertFile = "";
		private bool m_ActivateClientInterface = true;

		
		#endregion

		#region Konstruktoren
		
		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="ServerSettings"/>-Klasse.
		/// </summary>
		public ServerSettings()
		{
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="ServerSettings"/>-Klasse.
		/// </summary>
		public ServerSettings(ref ServerSettings ss)
		{
			// Copies the stored values and m_Changed only; _converted and _ignoreReconnect keep
			// their starting false and true.
			m_Changed				= ss.m_Changed;			
			m_AutoConnect			= ss.m_AutoConnect;
			m_ServerPort			= ss.m_ServerPort;
			m_NetworkHost			= ss.m_NetworkHost;
			m_EncryptionMode		= ss.m_EncryptionMode;
			m_CertFile				= ss.m_CertFile;
			m_ActivateClientInterface = ss.m_ActivateClientInterface;
		}
		#endregion

		#region öffentliche Methoden
		public void ValidateValues()
		{
			// Changed is reset first, so it ends up reporting only repairs made here or a pending
			// conversion, not earlier setter calls. The repairs write fields directly and leave
			// _ignoreReconnect alone.
			this.m_Changed = false;

			if (this.m_EncryptionMode == EncryptionMode.Invalid)
			{				
				this.m_EncryptionMode = EncryptionMode.TLS;
				this.m_Changed = true;
			}

			// The port default depends on the mode already repaired above. E.g. Invalid and 0
			// become TLS and 5223, while None and 0 become 5222; both set Changed.
			if (m_ServerPort == 0)
			{
				if (m_EncryptionMode != EncryptionMode.None)
				{
					m_ServerPort = 5223;
				}
				else
					m_ServerPort = 5222;

				this.m_Changed = true;
			}

			// Converted is consumed once: it raises Changed on this call and is cleared for the
			// next.
			this.m_Changed = this.m_Changed || this._converted;
			this._converted = false;
		}

		public virtual Object Clone() 		
		{
			// Shallow copy of every field, flags included; the string fields share the same
			// immutable strings.
			return MemberwiseClone();
		}
		#endregion

		#region Eigenschaften

		[XmlIgnore]
		internal bool Converted
		{
			get { return this._converted; }
			set { this._converted = value; }
		}

		[XmlIgnore]
		internal bool Changed
		{
			get { return m_Changed; }
			set { m_Changed = value; }
		}

		[XmlIgnore]
		internal bool IgnoreReconnect
		{
			get { return this._ignoreReconnect; }
			set { this._ignoreReconnect = value; }
		}
		
		[XmlElement("AutoConnect")]
		public bool AutoConnect
		{
			get { return m_AutoConnect; }
			set
			{
				if (m_AutoConnect != value)
				{
					m_AutoConnect = value;
					m_Changed     = true;
					this._ignoreReconnect = true;
				}
			}
		}

		[XmlElement("Server_Port")]
		public int ServerPort
		{
			get { return m_ServerPort; }
			set
			{
				if (m_ServerPort != value)
				{ 
					m_ServerPort = value;
					m_Changed = true;
					this._ignoreReconnect = false;
				}
			}
		}

		[XmlElement("Network_Host", IsNullable = true)]
		public string NetworkHost
		{
			get { return m_NetworkHost; }
			set
			{
				if ((this.m_NetworkHost == null && value != null) || ((this.m_NetworkHost != null) && (value == null || !m_NetworkHost.Equals(value))))
				{ 
					m_NetworkHost = value;
					m_Changed = true;
					this._ignoreReconnect = false;
				}
			}
		}
		
		[XmlElement("Encryption_Mode")]
		public EncryptionMode EncryptMode
		{
			get { return m_EncryptionMode; }
			set
			{
				if (m_EncryptionMode != value)
				{
					m_EncryptionMode = value;
					m_Changed = true;
					this._ignoreReconnect = false;
				}
			}
		}

		[XmlElement("ActivateClientInterface")]
		public bool ActivateClientInterface
		{
			get { return m_ActivateClientInterface; }
			set
			{
				if (m_ActivateClientInterface != value)
				{
					m_ActivateClientInterface = value;
					m_Changed = true;
					this._ignoreReconnect = false;
				}
			}
		}			
		#endregion
	}
}
