/*
 * XML-serializable application settings holding user and server sections plus a notification flag,
 * with a dirty flag and a reconnect flag kept out of the XML.
 */
using System;
using System.Xml.Serialization;
using Cyteren.WinClient;

namespace Cyteren.WinClient.Settings {
    /// <summary>
    /// Holds the settings for the application.
    /// A change of ShowNotifications sets the Changed flag.
    /// </summary>
    [XmlRoot("cyteren-WinClient")]
    public class MainSettings : ICloneable {

		#region fields
		 [XmlElement("UserSettings", Namespace = "cyteren:v1:UserConfiguration")]
		public UserSettings userSett; 

        [XmlElement("ServerSettings", Namespace = "cyteren:v1:ServerConfiguration")]
        public ServerSettings serverSett;
       

		private bool m_Changed;

		private bool m_ShowNotifications;

		private bool _reconnectRequired;
	  	private bool _converted;
		#endregion
		public MainSettings(){

		}
		/// <summary>
		/// Copies only the changed and notification flags; both settings sections, the reconnect
		/// flag and the converted flag stay at their defaults.
		/// </summary>
		public MainSettings(ref MainSettings ms ){

			m_Changed = ms.m_Changed;
			m_ShowNotifications = ms.m_ShowNotifications;
      

		}

		public void ValidateValues(){
			// Deserialization goes through the ShowNotifications setter, which sets Changed; this
			// replaces that with the converted flag and then clears the converted flag.
			m_Changed=_converted;
			_converted=false;
		}
		

		public virtual Object Clone(){

			// Shallow copy: the clone shares the same user and server settings objects.
			return MemberwiseClone();
		}

		#region Properties 

		[XmlIgnore]
		public bool Changed
		{
			get { return m_Changed;	}
			set { m_Changed = value; }
		}

		[XmlIgnore]
		public bool ReconnectRequired {
			get { return _reconnectRequired; }
			set { _reconnectRequired = value; }
		}

		[XmlElement("ShowNotifications")]
		public bool ShowNotifications
		{
			get { return m_ShowNotifications; }
			set { m_ShowNotifications = value; m_Changed = true; }
		}

		

		#endregion

	}
}
