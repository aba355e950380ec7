namespace de.cyteren.com.rpc.server
{
	using System.Runtime.CompilerServices;
	using de.cyteren.com.rpc.authentication;
	using de.cyteren.com.rpc.common;
	using java.lang;

	/// <summary>
	/// Common part of the transport servers: registry, authentication and the running state.
	/// Subclasses do the transport work in startupImpl and shutdownImpl.
	/// </summary>
	public abstract class RpcServerBase : Object, RpcServer
	{
		protected internal RpcProcessorRegistry processorRegistry = RpcProcessorRegistry.DEFAULT_REGISTRY;

		/// <summary>
		/// Null while authentication is disabled.
		/// </summary>
		protected internal RpcAuthTokenConverter authTokenConverter;

		protected internal bool running;

		/// <summary>
		/// Static-initializer trigger called by the subclasses; nothing to do.
		/// </summary>
		[SpecialName]
		internal static void triggerStaticInitializer()
		{
		}

		protected internal abstract void startupImpl();

		protected internal abstract void shutdownImpl();

		/// <summary>
		/// Bridge that gives RpcServer.getServerAddress the subclass's typed address.
		/// </summary>
		public abstract RpcTransportToken getServerAddressBridge();

		RpcTransportToken RpcServer.getServerAddress()
		{
			return this.getServerAddressBridge();
		}

		public virtual RpcProcessorRegistry getRegistry()
		{
			return this.processorRegistry;
		}

		public virtual void setRegistry(RpcProcessorRegistry registry)
		{
			this.processorRegistry = registry;
		}

		public virtual void enableAuthentication(RpcAuthTokenConverter authTokenConverter)
		{
			this.authTokenConverter = authTokenConverter;
		}

		public virtual bool isAuthenticationEnabled()
		{
			return this.authTokenConverter != null;
		}

		public virtual void disableAuthentication()
		{
			this.authTokenConverter = null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void startup()
		{
			if (!this.running)
			{
				this.startupImpl();
				this.running = true;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void shutdown()
		{
			if (this.running)
			{
				this.shutdownImpl();
				this.running = false;
				global::System.Threading.Monitor.PulseAll(this);
			}
		}

		public virtual bool isRunning()
		{
			return this.running;
		}

		/// <summary>
		/// Starts the server and blocks until it is shut down.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void runAndWait()
		{
			this.startup();
			while (this.running)
			{
				global::System.Threading.Monitor.Wait(this);
			}
		}

		public virtual void runAndReturn()
		{
			this.startup();
		}
	}
}
