using System;
using IKVM.Attributes;
using de.cyteren.integration.uci.v21;

namespace de.cyteren.integration.uci.v21.messages.requests
{
	////
	// * Define redirect setting requests.
	// 
	public interface UciCommunicationRedirectRequests
	{
		////
		// * Read redirect setting entries.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "(Lde/cyteren/integration/uci/v21/RedirectSettingType;Lde/cyteren/integration/uci/v21/RedirectSettingProperties;Lde/cyteren/integration/uci/v21/OrderDirection;)Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		java.util.List getRedirectSettings( RedirectSettingType type, RedirectSettingProperties properties, OrderDirection orderDirection);

		////
		// * Set a single redirect setting entry.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)Z")]
		bool setRedirectSetting( java.util.Map redirectSetting);

		////
		// * Set a list of redirect setting entries.
		// * 
		// * @param redirectSettingValueList
		// * The complete list to set.
		// * 
		// * @return Returns true for success, false otherwise.
		// * @throws de.cyteren.integration.uci.ucp.v20.UcpException
		// * On processing issues.
		// 
		[Throws( new string[] { "de.cyteren.integration.uci.ucp.v20.UcpException" })]
		[Signature( "(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Z")]
		bool setRedirectSettings( java.util.List redirectSettingValueList);

	}
}
