/*
 * Gives the RpcValue annotation a .NET attribute form that keeps one string under "value". It can
 * be placed only on fields.
 */
using System;
using System.ComponentModel;
using IKVM.Attributes;
using ikvm.@internal;
namespace de.cyteren.com.rpc.annotation
{
	[AttributeUsage(AttributeTargets.Field)]
	[InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcValue", IKVM.Attributes.Modifiers.Final)]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcValue"
	})]
	[Modifiers(IKVM.Attributes.Modifiers.Final)]
	public sealed class RpcValueAttribute : AnnotationAttributeBase, RpcValue
	{
		// Loads a complete annotation definition instead of the single "value" entry.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcValueAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcValueAttribute() : base(ClassLiteral<RpcValue>.Value)
		{
		}

		[HideFromJava]
		public RpcValueAttribute(string value) : this()
		{
			base.setValue("value", value);
		}

		// Casts the stored "value" entry back to a string.
		string RpcValue.value()
		{
			return (string)base.getValue("value");
		}
	}
}
