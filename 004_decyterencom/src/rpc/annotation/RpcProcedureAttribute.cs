/*
 * Gives the RpcProcedure annotation a .NET attribute form that keeps one string under "value". It
 * can be placed only on methods.
 */
using System;
using System.ComponentModel;
using IKVM.Attributes;
using ikvm.@internal;
namespace de.cyteren.com.rpc.annotation
{
	[AttributeUsage(AttributeTargets.Method)]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcProcedure"
	})]
	[Modifiers(IKVM.Attributes.Modifiers.Final)]
	[InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcProcedure", IKVM.Attributes.Modifiers.Final)]
	public sealed class RpcProcedureAttribute : AnnotationAttributeBase, RpcProcedure
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcProcedureAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		// Private, so any use must supply a name or a full definition.
		private RpcProcedureAttribute() : base(ClassLiteral<RpcProcedure>.Value)
		{
		}

		[HideFromJava]
		public RpcProcedureAttribute(string value) : this()
		{
			base.setValue("value", value);
		}

		// Casts the stored "value" entry back to a string.
		string RpcProcedure.value()
		{
			return (string)base.getValue("value");
		}
	}
}
