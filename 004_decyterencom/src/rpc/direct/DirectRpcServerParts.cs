namespace de.cyteren.com.rpc.direct
{
	using de.cyteren.com.rpc.server;

	/// <summary>
	/// The fields of DirectRpcServer and its factory, and the executor the factory creates.
	/// </summary>
	public partial class DirectRpcServer
	{
		private RpcRequestExecutorFactory requestExecutorFactory;

		private string serverName;

		internal sealed partial class DirectRpcRequestExecutorFactory
		{
			internal DirectRpcServer bg;
		}

		/// <summary>
		/// Executor for one direct request. It takes the registry and converter the server has when
		/// the executor is created, so a later setRegistry applies to the next call.
		/// </summary>
		internal sealed class n : RpcRequestExecutorImpl
		{
			internal n(DirectRpcRequestExecutorFactory factory)
			{
				this.setProcessorRegistry(DirectRpcServer.accessProcessorRegistry(factory.bg));
				this.setAuthTokenConverter(DirectRpcServer.accessAuthTokenConverter(factory.bg));
			}

			/// <summary>
			/// Static-initializer trigger; nothing to do.
			/// </summary>
			internal static void bj()
			{
			}
		}
	}
}
