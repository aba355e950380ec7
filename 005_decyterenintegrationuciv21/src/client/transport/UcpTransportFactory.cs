/*
 * Turns configuration properties into a UcpTransportFactory subclass. A file name or File is
 * opened as a stream, and the default configuration is read from the classpath resource
 * ucp-transport.properties. Each stream is loaded into java.util.Properties and closed, then
 * handled by createFromPropertiesMap. That method reads ucpTransportFactory.configuratorClass,
 * resolves it to a Configurator and hands it the whole map to build the factory. A missing file or
 * resource, an unreadable stream or an unset configurator key raises
 * UciProxyConfigurationFailedException, while null or empty arguments are rejected by Validate.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using java.util;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v21.client.transport
{
	public abstract class UcpTransportFactory : global::java.lang.Object
	{
		/// <summary>
		/// Implementations are named by the ucpTransportFactory.configuratorClass property and
		/// build the concrete factory from the complete property map.
		/// </summary>
		[SourceFile("UcpTransportFactory.java")]
		[InnerClass(null, Modifiers.Interface | Modifiers.Abstract | Modifiers.Public | Modifiers.Static)]
		public interface Configurator
		{
			[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v21/client/transport/UcpTransportFactory;")]
			[Throws(new string[] { "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException" })]
			global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory configureFromMap(global::java.util.Map m);
		}

		/// <summary>
		/// Looked up as a resource through the system class loader, not as a path in the file
		/// system.
		/// </summary>
		private const global::System.String DEFAULT_PROPERTIES_FILENAME = "ucp-transport.properties";

		/// <summary>
		/// Each concrete factory returned by a Configurator supplies the transport for one login
		/// and password.
		/// </summary>
		public abstract global::de.cyteren.integration.uci.v21.client.transport.UcpTransport createUcpTransport(global::System.String loginId, global::System.String password);

		[LineNumberTable(new byte[]
		{
			76,
			107,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException" })]
		public static global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory createFromPropertiesFile(global::System.String filename)
		{
			// notEmpty rejects both null and "" before the File is built; a relative name resolves
			// against the working directory.
			Validate.notEmpty(filename, "filename=empty");
			return createFromPropertiesFile(new global::java.io.File(filename));
		}

		[LineNumberTable(new byte[]
		{
			104,
			203,
			255,
			2,
			70,
			229,
			60,
			129,
			191,
			11
		})]
		[Throws(new string[] { "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory createFromPropertiesFile(global::java.io.File file)
		{
			// The null check comes first, so a null File fails Validate instead of reaching the
			// stream constructor.
			Validate.notNull(file, "file=null");
			global::java.io.FileInputStream fileInputStream;
			try
			{
				fileInputStream = new global::java.io.FileInputStream(file);
			}
			catch (global::java.io.FileNotFoundException)
			{
				// The absolute path goes into the message, so a relative name shows where the
				// lookup actually happened.
				throw new global::de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException(new global::java.lang.StringBuilder().append("Could not find properties file ").append(file.getAbsolutePath()).toString());
			}
			// The opened stream is passed on; createFromPropertiesFileStream closes it.
			return createFromPropertiesFileStream(fileInputStream);
		}

		[LineNumberTable(new byte[]
		{
			160,
			94,
			107,
			113,
			139,
			208,
			177,
			136
		})]
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)Lde/cyteren/integration/uci/v21/client/transport/UcpTransportFactory;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException" })]
		public static global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory createFromPropertiesMap(global::java.util.Map properties)
		{
			Validate.notNull(properties, "properties=null");
			// A missing key gives null from get, and StringUtils.isEmpty treats null and "" alike,
			// so both cases reach the exception; a value of only spaces passes, because isEmpty
			// does not trim.
			global::System.String ucpTransportFactoryConfigurator = (global::System.String)properties.get("ucpTransportFactory.configuratorClass");
			if (StringUtils.isEmpty(ucpTransportFactoryConfigurator))
			{
				throw new global::de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException("The configuration property ucpTransportFactory.configuratorClass is not set.");
			}
			// The class name is resolved with Configurator as the expected interface, and the
			// result is cast to Configurator.
			global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory.Configurator configurator = (global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory.Configurator)global::de.cyteren.integration.uci.v21.client.utils.ConfigurationUtils.getInterfaceImplementationForClassName(ucpTransportFactoryConfigurator, ClassLiteral<global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory.Configurator>.Value);
			// The configurator receives the full map, including its own key, so settings for a
			// particular implementation can sit in the same properties.
			return configurator.configureFromMap(properties);
		}

		[LineNumberTable(new byte[]
		{
			122,
			107,
			171,
			255,
			6,
			69,
			229,
			61,
			129,
			145
		})]
		[Throws(new string[] { "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory createFromPropertiesFileStream(global::java.io.InputStream inputStream)
		{
			Validate.notNull(inputStream, "inputStream=null");
			{
				// Properties.load reads key=value lines from the byte stream as ISO-8859-1, and
				// the Properties object then serves as the string map.
				global::java.util.Properties properties = new global::java.util.Properties();
				try
				{
					properties.load(inputStream);
				}
				catch (global::java.io.IOException ex)
				{
					// The original IOException is kept as the cause.
					throw new global::de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException("Could not load configuration properties from file.", ex);
				}
				finally
				{
					// The stream is read to its end here, so it is closed here, also after a failure.
					inputStream.close();
				}
				// Runs only after a successful load, so a failed read never reaches the
				// configurator lookup.
				return createFromPropertiesMap(properties);
			}
		}

		/// <summary>
		/// Public so that subclasses can be created; instances come from a Configurator.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			176,
			230,
			88
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UcpTransportFactory()
		{
		}

		[LineNumberTable(new byte[]
		{
			44,
			107,
			134,
			176
		})]
		[Throws(new string[] { "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static global::de.cyteren.integration.uci.v21.client.transport.UcpTransportFactory createFromDefaultPropertiesFile()
		{
			// getSystemResourceAsStream returns null when the resource is absent, so the check
			// below replaces a later null failure with a clear message.
			global::java.io.InputStream inputStream = global::java.lang.ClassLoader.getSystemResourceAsStream(DEFAULT_PROPERTIES_FILENAME);
			if (inputStream == null)
			{
				throw new global::de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException("The default configuration file ucp-transport.properties could not be found in the classpath.");
			}
			// createFromPropertiesFileStream closes this stream after loading it.
			return createFromPropertiesFileStream(inputStream);
		}
	}
}
