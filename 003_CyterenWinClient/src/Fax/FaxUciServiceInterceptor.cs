using Cyteren.WinClient.Forms;
using de.cyteren.integration.uci.net.v21.remoting.server;
using de.cyteren.integration.uci.net.v210.events;

namespace Cyteren.WinClient.Fax {
	/// <summary>
	/// Sits in the service pipe between the controller and the main form: hands every request and
	/// every event subscription through to the service it wraps. The events already arrive on the
	/// form's thread (the controller posts them to the thread that created it).
	/// </summary>
	internal class FaxUciServiceInterceptor : UciService {
		private readonly UciService uciService;

		internal FaxUciServiceInterceptor(UciService uciService, MainForm mainForm) {
			this.uciService = uciService;
		}

		public event ReceiveFaxStateEventHandler ReceiveFaxState {
			add { uciService.ReceiveFaxState += value; }
			remove { uciService.ReceiveFaxState -= value; }
		}

		public event ReceiveCallStateEventHandler ReceiveCallState {
			add { uciService.ReceiveCallState += value; }
			remove { uciService.ReceiveCallState -= value; }
		}

		public event ReceiveConnectionStateEventHandler ReceiveConnectionState {
			add { uciService.ReceiveConnectionState += value; }
			remove { uciService.ReceiveConnectionState -= value; }
		}

		public event ReceiveConnectionErrorEventHandler ReceiveConnectionError {
			add { uciService.ReceiveConnectionError += value; }
			remove { uciService.ReceiveConnectionError -= value; }
		}

		public string PlaceCallWithPhone(string number, string phoneId, string callId) {
			return uciService.PlaceCallWithPhone(number, phoneId, callId);
		}
	}
}
