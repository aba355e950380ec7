/*
 * Gives the RpcValueTranslation annotation a .NET attribute form that keeps one boolean under
 * "value". RpcCallConfiguration copies this boolean into its valueTranslation setting when the
 * annotation is present.
 */
using System;
using System.ComponentModel;
using IKVM.Attributes;
using ikvm.@internal;
namespace de.cyteren.com.rpc.annotation
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[Modifiers(IKVM.Attributes.Modifiers.Final)]
	[InnerClass("de.cyteren.com.rpc.annotation.$ProxyRpcValueTranslation", IKVM.Attributes.Modifiers.Final)]
	[Implements(new string[]
	{
		"de.cyteren.com.rpc.annotation.RpcValueTranslation"
	})]
	public sealed class RpcValueTranslationAttribute : AnnotationAttributeBase, RpcValueTranslation
	{
		// Loads a complete annotation definition instead of the single "value" entry.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RpcValueTranslationAttribute(object[] definition) : this()
		{
			base.setDefinition(definition);
		}

		public RpcValueTranslationAttribute() : base(ClassLiteral<RpcValueTranslation>.Value)
		{
		}

		[HideFromJava]
		public RpcValueTranslationAttribute(bool value) : this()
		{
			base.setValue("value", value);
		}

		// Reads the boolean back through the base class's typed getter from the key the bool
		// constructor writes.
		bool RpcValueTranslation.value()
		{
			return base.getBooleanValue("value");
		}
	}
}
