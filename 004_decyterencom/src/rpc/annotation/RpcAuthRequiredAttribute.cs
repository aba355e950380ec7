/*
 * Gives the RpcAuthRequired annotation a .NET attribute form, keeping one type under the key
 * "value". Because the interface hands back a java.lang.Class, the stored .NET Type is cast to
 * java.lang.Class when read.
 */
using System;
using System.ComponentModel;
using ikvm.@internal;
using IKVM.Attributes;
namespace de.cyteren.com.rpc.annotation
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[Modifiers(IKVM.Attributes.Modifiers.Final)]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcAuthRequired"
	})]
	[InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcAuthRequired", IKVM.Attributes.Modifiers.Final)]
	public sealed class RpcAuthRequiredAttribute : AnnotationAttributeBase, RpcAuthRequired
	{
		// Loads a complete annotation definition instead of the single "value" entry.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcAuthRequiredAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcAuthRequiredAttribute() : base(ClassLiteral<RpcAuthRequired>.Value)
		{
		}

		[HideFromJava]
		public RpcAuthRequiredAttribute(Type value) : this()
		{
			base.setValue("value", value);
		}

		// Casts whatever was stored under "value"; the only typed setter is the Type constructor.
		java.lang.Class RpcAuthRequired.value()
		{
			return (java.lang.Class)base.getValue("value");
		}
	}
}
