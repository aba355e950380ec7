/*
 * Gives the RpcAsynchronous annotation a .NET attribute form. It stores its boolean in the base
 * class under the key "value" and returns it through the interface method. RpcCallConfiguration
 * reads this flag to mark a procedure as asynchronous.
 */
using System;
using System.ComponentModel;
using IKVM.Attributes;
using ikvm.@internal;
namespace de.cyteren.com.rpc.annotation
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcAsynchronous"
	})]
	[Modifiers(IKVM.Attributes.Modifiers.Final)]
	[InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcAsynchronous", IKVM.Attributes.Modifiers.Final)]
	public sealed class RpcAsynchronousAttribute : AnnotationAttributeBase, RpcAsynchronous
	{
		// Loads a complete annotation definition at once, rather than setting the single "value"
		// entry.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcAsynchronousAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcAsynchronousAttribute() : base(ClassLiteral<RpcAsynchronous>.Value)
		{
		}

		[HideFromJava]
		public RpcAsynchronousAttribute(bool value) : this()
		{
			base.setValue("value", value);
		}

		// Reads the boolean back from the same "value" key that the bool constructor writes.
		bool RpcAsynchronous.value()
		{
			return base.getBooleanValue("value");
		}
	}
}
