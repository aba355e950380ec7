/*
 * Immutable event that pairs an incoming file with a text reason for a failed transfer, and
 * implements RpcEvent so it can go wherever that type is expected. Both values are set once in the
 * constructor and are only read back through the getters.
 */
using System;
using ikvm.@internal;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[global::IKVM.Attributes.Implements(new string[] {"de.cyteren.com.rpc.services.RpcEvent"})]
	public class FiletransferFailedEvent : java.lang.Object, de.cyteren.com.rpc.services.RpcEvent
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private IncomingFile _file;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string _reason;

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 174, 104, 103, 103})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FiletransferFailedEvent(IncomingFile file, string reason)
		{
			// No null check is made, so a null file or reason is stored as is and handed back
			// unchanged by the getters.
			_file = file;
			_reason = reason;
		}

		public virtual IncomingFile getFile()
		{
			return _file;
		}

		public virtual string getReason()
		{
			return _reason;
		}
	}
}
