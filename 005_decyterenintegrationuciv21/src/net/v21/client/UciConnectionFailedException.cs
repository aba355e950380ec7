using System;
using de.cyteren.integration.uci.v21.client;

namespace de.cyteren.integration.uci.net.v21.client
{
	/// <summary>
	/// A failed connection attempt; Code is one of UcpConnectionFailedException.Codes (1 transport failure,
	/// 2 unknown host, 3 authentication failed, 4 no UCP server, 5 login failed, 6 setting services failed).
	/// </summary>
	public class UciConnectionFailedException : Exception
	{
		public UciConnectionFailedException(UcpConnectionFailedException cause) : base(cause.Message, cause)
		{
			Code = cause.getCode();
		}

		public int Code { get; }
	}
}
