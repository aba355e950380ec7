/*
 * UcpNotConnectedException derives from this type, so catching UcpException also catches a request
 * made without a connection.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace de.cyteren.integration.uci.ucp.v20
{
	////
	// * Checked exception for any issue a UCP request runs into.
	// 
	[Serializable]
	public class UcpException : java.lang.Exception
	{
		public UcpException()
		{
		}

		public UcpException(string message) : base(message)
		{
		}

		public UcpException(string message, Exception cause) : base(message, cause)
		{
		}

		/// <summary>
		/// Rebuilds a serialized instance from SerializationInfo; HideFromJava keeps this
		/// constructor from Java callers.
		/// </summary>
		[HideFromJava]
		protected UcpException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
