namespace de.cyteren.com.rpc.client
{
	using de.cyteren.com.rpc.authentication;
	using de.cyteren.com.rpc.common;
	using de.cyteren.com.rpc.services;
	using java.lang;
	using java.lang.reflect;
	using java.util;
	using org.apache.commons.lang;

	/// <summary>
	/// Common part of the transport clients: default server and auth token, the registered auth
	/// token converters, and the proxies and agents. Subclasses create the request callers; the
	/// proxies get them through this client as their RpcRequestCallerFactory.
	/// </summary>
	public abstract class RpcClientBase : Object, RpcClient, RpcRequestCallerFactory
	{
		private RpcTransportToken defaultServerTransportToken;

		private RpcAuthToken defaultServerAuthToken;

		private readonly List authTokenConverters = new LinkedList();

		protected internal abstract RpcRequestCaller createRpcRequestCaller();

		RpcRequestCaller RpcRequestCallerFactory.createRpcRequestCaller()
		{
			return this.createRpcRequestCaller();
		}

		/// <summary>
		/// The default transport token, else the one converted from the default auth token, else the
		/// one the transport client builds from its own settings; -6 when there is none.
		/// </summary>
		public virtual RpcTransportToken getDefaultServerTransportToken()
		{
			if (this.defaultServerTransportToken != null)
			{
				return this.defaultServerTransportToken;
			}
			if (this.defaultServerAuthToken != null)
			{
				return this.convertAuthToken(this.defaultServerAuthToken);
			}
			return this.createDefaultServerTransportToken() ?? throw new RpcException(RpcException.Codes.Client.DEFAULT_SERVER_TOKEN_MISSING, "No default server has been set for this client.");
		}

		protected internal virtual RpcTransportToken createDefaultServerTransportToken()
		{
			return null;
		}

		public virtual void setDefaultServerTransportToken(RpcTransportToken defaultServerTransportToken)
		{
			this.defaultServerTransportToken = defaultServerTransportToken;
		}

		public virtual RpcAuthToken getDefaultServerAuthToken()
		{
			return this.defaultServerAuthToken;
		}

		public virtual void setDefaultServerAuthToken(RpcAuthToken defaultServerAuthToken)
		{
			this.defaultServerAuthToken = defaultServerAuthToken;
		}

		public virtual void registerAuthTokenConverter(RpcAuthTokenConverter converter)
		{
			lock (this.authTokenConverters)
			{
				this.authTokenConverters.add(converter);
			}
		}

		public virtual void unregisterAuthTokenConverter(RpcAuthTokenConverter converter)
		{
			lock (this.authTokenConverters)
			{
				this.authTokenConverters.remove(converter);
			}
		}

		/// <summary>
		/// Converts with the first registered converter for the auth token's type: -3 if there is
		/// none, -4 if it throws, -5 if it gives no transport token.
		/// </summary>
		private RpcTransportToken convertAuthToken(RpcAuthToken authToken)
		{
			Validate.notNull(authToken, "authToken=null");
			RpcAuthTokenConverter converter = null;
			lock (this.authTokenConverters)
			{
				Iterator iterator = this.authTokenConverters.iterator();
				while (converter == null && iterator.hasNext())
				{
					RpcAuthTokenConverter candidate = (RpcAuthTokenConverter)iterator.next();
					if (candidate.getAuthType().isAssignableFrom(Object.instancehelper_getClass(authToken)))
					{
						converter = candidate;
					}
				}
			}
			if (converter == null)
			{
				throw new RpcException(RpcException.Codes.Client.AUTH_CONVERTER_MISSING, "No auth token converter is registered for " + Object.instancehelper_getClass(authToken).getName() + ".");
			}
			RpcTransportToken transportToken;
			try
			{
				transportToken = converter.convert(authToken);
			}
			catch (global::System.Exception ex)
			{
				throw new RpcException(RpcException.Codes.Client.AUTH_CONVERTER_EXCEPTION, "The auth token converter failed.", ex);
			}
			if (transportToken == null)
			{
				throw new RpcException(RpcException.Codes.Client.AUTH_UNKNOWN, "The auth token could not be converted to a server address.");
			}
			return transportToken;
		}

		private object createRpcProxy(string prefix, Class rpcInterface, RpcTransportToken transportToken)
		{
			Validate.notNull(rpcInterface, "rpcInterface=null");
			Validate.notNull(transportToken, "transportToken=null");
			InvocationHandler handler = new RpcInvocationHandler(prefix, transportToken, this, rpcInterface);
			try
			{
				return Proxy.newProxyInstance(rpcInterface.getClassLoader(), new Class[] { rpcInterface }, handler);
			}
			catch (global::System.Exception ex)
			{
				throw new RpcException(RpcException.Codes.Client.PROXY_CREATION_FAILED, "Could not create a proxy for " + rpcInterface.getName() + ".", ex);
			}
		}

		public virtual object createRpcProxy(Class rpcInterface, RpcTransportToken transportToken)
		{
			return this.createRpcProxy(null, rpcInterface, transportToken);
		}

		public virtual object createRpcProxy(Class rpcInterface, RpcAuthToken authToken)
		{
			return this.createRpcProxy(null, rpcInterface, this.convertAuthToken(authToken));
		}

		public virtual object createRpcProxy(Class rpcInterface)
		{
			return this.createRpcProxy(null, rpcInterface, this.getDefaultServerTransportToken());
		}

		/// <summary>
		/// Creates the agent and gives it a proxy whose identifiers carry the service name, as the
		/// registry gives them to a registered service; -7 if the agent cannot be created.
		/// </summary>
		public virtual RpcAgent createRpcAgent(string serviceName, Class agentClass, RpcTransportToken transportToken)
		{
			Validate.notEmpty(serviceName, "serviceName=empty");
			Validate.notNull(agentClass, "agentClass=null");
			RpcAgent agent;
			try
			{
				agent = (RpcAgent)agentClass.newInstance();
			}
			catch (global::System.Exception ex)
			{
				throw new RpcException(RpcException.Codes.Client.AGENT_CREATION_FAILED, "Could not create the agent " + agentClass.getName() + ".", ex);
			}
			agent.setProxy(this.createRpcProxy(serviceName, agent.getProcessorType(), transportToken));
			return agent;
		}

		public virtual RpcAgent createRpcAgent(string serviceName, Class agentClass, RpcAuthToken authToken)
		{
			return this.createRpcAgent(serviceName, agentClass, this.convertAuthToken(authToken));
		}

		public virtual RpcAgent createRpcAgent(string serviceName, Class agentClass)
		{
			return this.createRpcAgent(serviceName, agentClass, this.getDefaultServerTransportToken());
		}
	}
}
