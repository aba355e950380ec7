using System;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.v21.messages.events
{
	////
	// * Fax state events.
	// 
	public interface UciCommunicationFaxEvents
	{
		////
		// * <p>
		// * Receives fax state updates.
		// * </p>
		// * 
		// * @param faxState
		// * The fax state of the event.
		// 
		[Signature( "(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		void receiveFaxState( java.util.Map faxState);

	}
}
