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
			internal DirectRpcServer server;
		}

		/// <summary>
		/// Executor for one direct request. It takes the registry and converter the server has when
		/// the executor is created, so a later setRegistry applies to the next call.
		/// </summary>
		internal sealed class DirectRpcRequestExecutor : RpcRequestExecutorImpl
		{
			internal DirectRpcRequestExecutor(DirectRpcRequestExecutorFactory factory)
			{
				this.setProcessorRegistry(DirectRpcServer.accessProcessorRegistry(factory.server));
				this.setAuthTokenConverter(DirectRpcServer.accessAuthTokenConverter(factory.server));
			}

			/// <summary>
			/// Static-initializer trigger; nothing to do.
			/// </summary>
			internal static void triggerStaticInitializer()
			{
			}
		}
	}
}
