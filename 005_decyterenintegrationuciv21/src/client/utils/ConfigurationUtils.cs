/*
 * Loads a class by name, checks that it is the given interface type or a subtype of it, and
 * returns a new instance made with its no-argument constructor. A missing class, a class of the
 * wrong type and a failed instantiation are each rethrown as UciProxyConfigurationFailedException,
 * with the original exception attached when there is one. One lazily created CallerIdImpl is
 * passed to both the class loading call and the instantiation call.
 */
using System;
using System.Runtime.CompilerServices;
using de.cyteren.integration.uci.v21.client;
using ikvm.lang;
using java.lang;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v21.client.utils
{
	/// <summary>
	/// Holds only static members; the private constructor keeps it from being instantiated.
	/// </summary>
	public sealed class ConfigurationUtils : global::java.lang.Object
	{
		/// <summary>
		/// Empty until the first getCallerID call, then reused by later calls.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID callerID;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("<I:Ljava/lang/Object;>(Ljava/lang/String;Ljava/lang/Class<TI;>;)TI;")]
		[global::IKVM.Attributes.Throws(new string[] { "de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 184, 107, 235, 69, 108, 140, byte.MaxValue, 37, 69, byte.MaxValue, 1, 71, 229, 60, 129, byte.MaxValue, 17, 70, 159, 45, 130 })]
		public static object getInterfaceImplementationForClassName(string className, global::java.lang.Class interfaceClass)
		{
			// Checks run before any loading, so a null interfaceClass or a null or empty className
			// fails with Validate's exception, not the wrapped one.
			global::org.apache.commons.lang.Validate.notNull(interfaceClass, "interfaceClass=null");
			global::org.apache.commons.lang.Validate.notEmpty(className, "className=empty");
			global::java.lang.Class result;
			try
			{
				global::java.lang.Class @class = global::java.lang.Class.forName(className, global::de.cyteren.integration.uci.v21.client.utils.ConfigurationUtils.getCallerID());
				// Passes when the loaded class is interfaceClass itself or extends or implements
				// it.
				if (!interfaceClass.isAssignableFrom(@class))
				{
					throw new global::de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException(new global::java.lang.StringBuilder().append("The class ").append(className).append(" does not an assignable form of ").append(interfaceClass.getCanonicalName()).append(".").toString());
				}
				result = @class;
			}
			catch (global::java.lang.ClassNotFoundException ex)
			{
				throw new global::de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException(new global::java.lang.StringBuilder().append("The configured class ").append(className).append(" could not be loaded.").toString(), ex);
			}
			try
			{
				// Requires an accessible no-argument constructor, and the result comes back as a
				// plain object.
				return result.newInstance(global::de.cyteren.integration.uci.v21.client.utils.ConfigurationUtils.getCallerID());
			}
			catch (global::System.Exception caught)
			{
				// Only Java exceptions are wrapped; any other .NET exception is rethrown
				// unchanged.
				global::java.lang.Exception exception = caught as global::java.lang.Exception;
				if (exception == null)
				{
					throw;
				}
				throw new global::de.cyteren.integration.uci.v21.client.UciProxyConfigurationFailedException(new global::java.lang.StringBuilder().append("Could not instantiate the class ").append(result).append(".").toString(), exception);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 158, 134 })]
		private ConfigurationUtils()
		{
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID getCallerID()
		{
			// Creates the instance on the first call without any locking, then returns the cached
			// one.
			if (global::de.cyteren.integration.uci.v21.client.utils.ConfigurationUtils.callerID == null)
			{
				global::de.cyteren.integration.uci.v21.client.utils.ConfigurationUtils.callerID = new global::de.cyteren.integration.uci.v21.client.utils.ConfigurationUtils.CallerIdImpl();
			}
			return global::de.cyteren.integration.uci.v21.client.utils.ConfigurationUtils.callerID;
		}

		private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
