using System;
using System.Runtime.Serialization;

namespace Cyteren.Integration.Uci.V20
{
	/// <summary>
	/// Thrown by UciServer while the tray client has no connection to the UCP server.
	/// </summary>
	[Serializable]
	public class UciOutOfServiceException : Exception
	{
		public UciOutOfServiceException(string message) : base(message)
		{
		}

		protected UciOutOfServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
