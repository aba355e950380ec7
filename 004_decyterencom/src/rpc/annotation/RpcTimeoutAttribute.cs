/*
 * Gives the RpcTimeout annotation a .NET attribute form that keeps one long under "value".
 * RpcCallConfiguration uses it to replace its default timeout of 30000.
 */
using System;
using System.ComponentModel;
using IKVM.Attributes;
using ikvm.@internal;
namespace de.cyteren.com.rpc.annotation
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[Modifiers(IKVM.Attributes.Modifiers.Final)]
	[InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcTimeout", IKVM.Attributes.Modifiers.Final)]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcTimeout"
	})]
	public sealed class RpcTimeoutAttribute : AnnotationAttributeBase, RpcTimeout
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcTimeoutAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcTimeoutAttribute() : base(ClassLiteral<RpcTimeout>.Value)
		{
		}

		// The long passed here is what RpcCallConfiguration copies into its timeout field.
		[HideFromJava]
		public RpcTimeoutAttribute(long value) : this()
		{
			base.setValue("value", value);
		}

		// Reads the value as a long through the base class's typed getter, matching the long the
		// constructor stores.
		long RpcTimeout.value()
		{
			return base.getLongValue("value");
		}
	}
}
