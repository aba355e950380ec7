/*
 * Compile-time assembly identity constants; VERSION is also shown as the about dialog's version
 * label.
 */
namespace Cyteren.WinClient {
	public struct AssemblyConstants {

		public const string ASSEMBLY_GUID = "80294aa3-bfb9-4648-9edc-9c1d0536db7d";
		public const string VERSION = "2.0.8";
		public const string COMPANY_NAME = "CYTEREN GmbH";
		public const string PRODUCT_NAME = "CYTEREN Client";
		public const string PRODUCT_DESCRIPTION = "CYTEREN Client for Windows";

	}
}
