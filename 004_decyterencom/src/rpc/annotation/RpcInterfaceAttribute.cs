/*
 * Gives the RpcInterface annotation a .NET attribute form that keeps one string under "value". It
 * can be placed on types but not on methods or fields.
 */
using System;
using System.ComponentModel;
using IKVM.Attributes;
using ikvm.@internal;
namespace de.cyteren.com.rpc.annotation
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcInterface", IKVM.Attributes.Modifiers.Final)]
	[Modifiers(IKVM.Attributes.Modifiers.Final)]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcInterface"
	})]
	public sealed class RpcInterfaceAttribute : AnnotationAttributeBase, RpcInterface
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcInterfaceAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		// Private, so outside code must supply either a string value or a full definition.
		private RpcInterfaceAttribute() : base(ClassLiteral<RpcInterface>.Value)
		{
		}

		[HideFromJava]
		public RpcInterfaceAttribute(string value) : this()
		{
			base.setValue("value", value);
		}

		// Returns the string stored by the public constructor or taken from the definition array.
		string RpcInterface.value()
		{
			return (string)base.getValue("value");
		}
	}
}
