using System;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v20
{
	////
	// * Thrown when a UCP request is made while there is no connection to the UCP server.
	// 
	[Serializable]
	public class UcpNotConnectedException : UcpException
	{
		public UcpNotConnectedException()
		{
		}

		public UcpNotConnectedException(string message) : base(message)
		{
		}

		public UcpNotConnectedException(string message, Exception cause) : base(message, cause)
		{
		}

		[HideFromJava]
		protected UcpNotConnectedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
