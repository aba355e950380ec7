/*
 * Builds UciProxy instances. The five static create methods each call one private constructor,
 * passing their transport source (a UcpTransportFactory, the default properties, a file name, a
 * File or a string map) on to UciProxyFactoryBase. createUciProxy then wraps an optional client
 * object in a UcpClientAdapter and asks the base class for a UcpConnection. It wraps that
 * connection in a UcpServerAdapter and returns a UciProxyFacade holding both the adapter and the
 * connection. The two-argument overload is the same path with no client.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using java.util;

namespace de.cyteren.integration.uci.v21.client
{
	/// <summary>
	/// All constructors are private, so instances come only from the static create methods, and the
	/// configuration source is fixed once the object exists.
	/// </summary>
	public class UciProxyFactory : global::de.cyteren.integration.uci.v21.client.impl.UciProxyFactoryBase
	{
		/// <summary>
		/// Passes the given transport factory to the base class unchanged; unlike the other
		/// constructors it declares no UciProxyConfigurationFailedException.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			168,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UciProxyFactory(global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory ucpTransportFactory) : base(ucpTransportFactory)
		{
		}

		/// <summary>
		/// Implicitly calls the parameterless base constructor; createFromDefaultPropertiesFile
		/// relies on it for the default configuration.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			163,
			102
		})]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UciProxyFactory()
		{
		}

		/// <summary>
		/// Forwards the file name to the base constructor, which may raise
		/// UciProxyConfigurationFailedException.
		/// </summary>
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			173,
			103
		})]
		private UciProxyFactory(global::System.String filename) : base(filename)
		{
		}

		/// <summary>
		/// Forwards the File object to the base constructor, which may raise
		/// UciProxyConfigurationFailedException.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			178,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"
		})]
		private UciProxyFactory(global::java.io.File file) : base(file)
		{
		}

		/// <summary>
		/// Forwards the property map to the base constructor, which may raise
		/// UciProxyConfigurationFailedException.
		/// </summary>
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			183,
			103
		})]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)V")]
		private UciProxyFactory(global::java.util.Map map) : base(map)
		{
		}

		/// <summary>
		/// Wires one proxy: client adapter, then connection, then server adapter, then facade, so
		/// that the facade gets both the adapter and the raw connection.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160,
			80,
			98,
			134,
			167,
			139,
			135,
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::de.cyteren.integration.uci.v21.client.UciProxy createUciProxy(global::System.Object client, global::System.String loginId, global::System.String password)
		{
			global::de.cyteren.integration.uci.v21.client.UcpClientAdapter ucpClientAdapter = null;
			// With a null client no adapter is created, and createUcpConnection receives null for
			// both adapter arguments.
			if (client != null)
			{
				ucpClientAdapter = new UcpClientAdapter(client);
			}
			// The same adapter instance fills two parameters of createUcpConnection, so one object
			// serves both roles.
			global::de.cyteren.integration.uci.v21.client.impl.UcpConnection ucpConnection = createUcpConnection(ucpClientAdapter, ucpClientAdapter, loginId, password);
			global::de.cyteren.integration.uci.v21.client.UcpServerAdapter ucpServerAdapter = new UcpServerAdapter(ucpConnection);
			return new UciProxyFacade(ucpServerAdapter, ucpConnection);
		}

		/// <summary>
		/// Wraps an already built transport factory, so no properties are read and no configuration
		/// exception is declared.
		/// </summary>
		[LineNumberTable(57)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.v21.client.UciProxyFactory createWithTransportFactory(global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory ucpTransportFactory)
		{
			return new UciProxyFactory(ucpTransportFactory);
		}

		[LineNumberTable(79)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.v21.client.UciProxyFactory createFromDefaultPropertiesFile()
		{
			return new UciProxyFactory();
		}

		[LineNumberTable(105)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"
		})]
		public static global::de.cyteren.integration.uci.v21.client.UciProxyFactory createFromPropertiesFile(global::System.String filename)
		{
			return new UciProxyFactory(filename);
		}

		[LineNumberTable(130)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.v21.client.UciProxyFactory createFromPropertiesFile(global::java.io.File file)
		{
			return new UciProxyFactory(file);
		}

		[LineNumberTable(156)]
		[Throws(new string[]
		{
			"de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException"
		})]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v21/client/UciProxyFactory;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.v21.client.UciProxyFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			return new UciProxyFactory(properties);
		}

		/// <summary>
		/// Equivalent to calling the three-argument overload with a null client, so no client
		/// adapter is attached.
		/// </summary>
		[LineNumberTable(174)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual global::de.cyteren.integration.uci.v21.client.UciProxy createUciProxy(global::System.String loginId, global::System.String password)
		{
			return createUciProxy(null, loginId, password);
		}
	}
}
