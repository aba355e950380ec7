/*
 * Declares the redirect setting requests of the UCP server: one listing call with a type
 * restriction and an order, and two setters, one for a single map and one for a list of them.
 */
using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v21.server
{
	////
	// * Redirect (call forwarding) setting requests of the UCP server.
	// 
	public interface UcpServerCommunicationRedirect
	{
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		java.util.List getRedirectSettings( string typeRestriction, string orderProperty, string orderDirection);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool setRedirectSetting( java.util.Map redirectSetting);

		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		bool setRedirectSettings( java.util.List redirectSettings);
	}
}
