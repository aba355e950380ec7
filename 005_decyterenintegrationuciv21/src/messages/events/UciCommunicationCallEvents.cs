using System;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.v21.messages.events
{
	////
	// * Call state events.
	// 
	public interface UciCommunicationCallEvents
	{
		////
		// * <p>
		// * Receives call state updates.
		// * </p>
		// * 
		// * @param callState
		// * The call state.
		// 
		[Signature( "(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		void receiveCallState( java.util.Map callState);

	}
}
