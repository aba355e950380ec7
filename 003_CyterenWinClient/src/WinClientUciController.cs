/*
 * Connection controller for the client that gives each run a unique application name and routes
 * the inner service pipe through a fax interceptor bound to the main form.
 */
using Cyteren.Validate;
using Cyteren.WinClient.Fax;
using Cyteren.WinClient.Forms;
using System;
using de.cyteren.integration.uci.net.v21.client;
using de.cyteren.integration.uci.net.v21.remoting.server;

namespace Cyteren.WinClient {
	internal class WinClientUciController : UciController {
		/// <summary>
		/// Product name with spaces turned into hyphens, then a hyphen and a GUID created once when
		/// the class initializes.
		/// </summary>
		private static readonly string applicationName = "CYTEREN Client".Replace(" ", "-") + "-" + Guid.NewGuid().ToString();

		private readonly MainForm mainForm;

		internal WinClientUciController(MainForm mainForm) {
			Validate.Validate.NotNull(mainForm, nameof(mainForm));
			this.mainForm = mainForm;
		}

		protected override UciService DecorateInternalUciServicePipe(UciService uciService) {
			return new FaxUciServiceInterceptor(uciService, mainForm);
		}

		public void StartConnectionWithAccountInfo(string hostAddress, int port, string loginId, string loginPassword) {
			StartConnectionUsingUcpOverXmpp(applicationName, hostAddress, port, true, loginId, loginPassword);
		}

		private delegate void testDlg(String p);
	}
}
