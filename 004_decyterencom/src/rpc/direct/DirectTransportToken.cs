namespace de.cyteren.com.rpc.direct
{
	using de.cyteren.com.rpc.common;

	/// <summary>
	/// Address of a server in this process: the name it was registered under, plus an optional
	/// credential that an auth token converter can read. Without a name it only marks an anonymous
	/// caller.
	/// </summary>
	public class DirectTransportToken : java.lang.Object, RpcTransportToken
	{
		private readonly string serverName;

		private readonly string credential;

		public DirectTransportToken()
			: this(null, null)
		{
		}

		public DirectTransportToken(string serverName)
			: this(serverName, null)
		{
		}

		public DirectTransportToken(string serverName, string credential)
		{
			this.serverName = serverName;
			this.credential = credential;
		}

		public virtual string getServerName()
		{
			return this.serverName;
		}

		public virtual string getCredential()
		{
			return this.credential;
		}

		public override string toString()
		{
			return "direct:" + this.serverName;
		}
	}
}
