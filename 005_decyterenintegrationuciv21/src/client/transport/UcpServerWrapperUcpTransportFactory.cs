using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using de.cyteren.integration.uci.ucp.v21.server;
using org.apache.commons.lang;
using de.cyteren.integration.uci.v21.client.utils;

namespace de.cyteren.integration.uci.v21.client.transport
{
	////
	// * UCP transport factory using an actual UCP server for messaging.
	// 
	public partial class UcpServerWrapperUcpTransportFactory
	: 
		UcpTransportFactory
	{

		////
		// * UCP server instance used by the created transports.
		// 
		private de.cyteren.integration.uci.ucp.v21.server.UcpServer m_ucpServer;

		////
		// * Provides UCP server instances for deferred creation.
		// 
		private UcpServerWrapperUcpTransportFactory.UcpServerFactory m_ucpServerFactory;

		////
		// * <p>
		// * Initializes this UCP transport factory using an explicitly configured {@link de.cyteren.integration.uci.ucp.v21.server.UcpServer UcpServer} instance.
		// * </p>
		// * 
		// * @param ucpServer
		// * The server implementation to use.
		// * @throws java.lang.IllegalArgumentException
		// * If ucpServer is null.
		// 
		public UcpServerWrapperUcpTransportFactory(de.cyteren.integration.uci.ucp.v21.server.UcpServer ucpServer)
		{
			// Parameter checks:
			Validate.notNull( ucpServer, "ucpServer=null");

			// Method's code:
			m_ucpServer = ucpServer;
		}



		////
		// * Initializes this UCP transport factory using a {@link UcpServerFactory UcpServerFactory} for deferred creation of {@link de.cyteren.integration.uci.ucp.v21.server.UcpServer UcpServer} instances.
		// 
		// * @param ucpServerFactory
		// * The factory creating the server implementation.
		// * @throws java.lang.IllegalArgumentException
		// * If ucpServerFactory is null.
		// 
		public UcpServerWrapperUcpTransportFactory(UcpServerWrapperUcpTransportFactory.UcpServerFactory ucpServerFactory)
		{
			// Parameter checks:
			Validate.notNull( ucpServerFactory, "ucpServerFactory=null");

			// Method's code:
			m_ucpServerFactory = ucpServerFactory;
		}



		////
		// * {@inheritDoc}
		// 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override UcpTransport createUcpTransport( string loginId, string password)
		{
			// Method's code:
			return new UcpServerWrapperUcpTransport( this);
		}



		#region UcpServerWrapperUcpTransportFactory.Configurator
		////
		// * Creates {@link UcpServerWrapperUcpTransportFactory UcpServerWrapperUcpTransportFactory} instances from externalized configuration settings.
		// * 
		public class Configurator
		: 
			java.lang.Object, 
			UcpTransportFactory.Configurator
		{

			////
			// * Configuration key for the UCP server factory class.
			// 
			private const string SERVER_FACTORY_CLASS_PROPERTY = "ucpServerWrapperUcpTransportFactory.ucpServerFactoryClass";
			////
			// * Configuration key for the UCP server implementation class.
			// 
			private const string SERVER_CLASS_PROPERTY = "ucpServerWrapperUcpTransportFactory.ucpServerClass";

			/// <summary>
			/// Public no-argument constructor so the configurator can be instantiated from a class
			/// name.
			/// </summary>
			public Configurator()
			{
			}



			////
			// * Builds instances from the qualified Java class names of the respective keys.
			// * 
			// * @throws de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException
			// * If none of the keys has been set.
			// * 
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException" })]
			[Signature( "(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v21/client/transport/UcpTransportFactory;")]
			public virtual UcpTransportFactory configureFromMap( java.util.Map configuration)
			{
				// Values are read from the map as strings; a non-string value for either key fails
				// on the cast.
				string serverFactoryClass;
				string serverClass;

				// Method's code:
				serverFactoryClass = (string) configuration.get( SERVER_FACTORY_CLASS_PROPERTY );
				// The factory class key is checked first, so when both keys are set the server
				// class key is ignored and no server instance is created here.
				if ( !StringUtils.isEmpty( serverFactoryClass))
				{
					UcpServerWrapperUcpTransportFactory.UcpServerFactory serverFactoryInstance;

					// The named class must implement UcpServerFactory; the instance is built now,
					// but the server itself is only obtained later through createUcpServer.
					serverFactoryInstance = (UcpServerWrapperUcpTransportFactory.UcpServerFactory) ConfigurationUtils.getInterfaceImplementationForClassName( serverFactoryClass, typeof(UcpServerWrapperUcpTransportFactory.UcpServerFactory));
					return new UcpServerWrapperUcpTransportFactory( serverFactoryInstance );
				}

				// Reached only when the factory class key is absent, null or empty, since
				// StringUtils.isEmpty treats null and "" alike.
				serverClass = (string) configuration.get( SERVER_CLASS_PROPERTY );
				if ( !StringUtils.isEmpty( serverClass))
				{
					de.cyteren.integration.uci.ucp.v21.server.UcpServer serverInstance;

					// Here the server implementation is instantiated at configuration time and
					// shared by every transport this factory creates.
					serverInstance = (UcpServer) ConfigurationUtils.getInterfaceImplementationForClassName( serverClass, typeof(UcpServer));
					return new UcpServerWrapperUcpTransportFactory( serverInstance );
				}
				// Thrown when both keys are missing or empty; an empty string counts the same as
				// an unset key.
				throw new UciProxyConfigurationFailedException( "None of the configuration properties " + SERVER_FACTORY_CLASS_PROPERTY + " or " + SERVER_CLASS_PROPERTY + " has been set." );
			}
		}
		#endregion


		#region UcpServerWrapperUcpTransportFactory.UcpServerFactory
		////
		// * Creates instances of {@link de.cyteren.integration.uci.ucp.v21.server.UcpServer UcpServer} for deferred creation.
		// * 
		public interface UcpServerFactory
		{
			////
			// * Creates a new instance of {@link de.cyteren.integration.uci.ucp.v21.server.UcpServer UcpServer}.
			// * 
			// * @return The created UCP server instance.
			// 
			[Throws( new string[] { "de.cyteren.integration.uci.v21.client.UcpConnectionFailedException" })]
			de.cyteren.integration.uci.ucp.v21.server.UcpServer createUcpServer();

		}
		#endregion
	}
}
