// Stand-in for IKVM's IKVM.Attributes: the metadata attributes the converter put on the code, kept as plain attributes holding only the arguments read back.
using System;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers : ushort
	{
		Public = 0x0001, Private = 0x0002, Protected = 0x0004, Static = 0x0008, Final = 0x0010, Super = 0x0020, Synchronized = 0x0020,
		Bridge = 0x0040, Interface = 0x0200, Abstract = 0x0400, Synthetic = 0x1000, Annotation = 0x2000, Enum = 0x4000
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ModifiersAttribute : Attribute
	{
		/// <summary>
		/// Drops the flags, which IKVM's attribute keeps and exposes.
		/// </summary>
		public ModifiersAttribute(Modifiers modifiers) { }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		/// <summary>
		/// Both constructors drop their argument, so no line number can be read back, unlike IKVM's
		/// attribute.
		/// </summary>
		public LineNumberTableAttribute(byte[] table) { }
		public LineNumberTableAttribute(ushort line) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SignatureAttribute : Attribute
	{
		public readonly string signature;
		public SignatureAttribute(string signature) { this.signature = signature; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ThrowsAttribute : Attribute
	{
		public readonly string[] classes;
		public ThrowsAttribute(params string[] classes) { this.classes = classes; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate)]
	public sealed class InnerClassAttribute : Attribute
	{
		public InnerClassAttribute(string innerClassName, Modifiers modifiers) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Delegate)]
	public sealed class EnclosingMethodAttribute : Attribute
	{
		public EnclosingMethodAttribute(string className, string methodName, string methodSignature) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Module | AttributeTargets.Assembly)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field)]
	public sealed class NameSigAttribute : Attribute
	{
		public NameSigAttribute(string name, string sig) { }
	}

	// On an annotation interface: names the attribute class that carries the annotation's values.
	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class AnnotationAttributeAttribute : Attribute
	{
		public AnnotationAttributeAttribute(string attributeType) { }
	}

	// On an annotation interface method: the value used when the annotation does not give one.
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class AnnotationDefaultAttribute : Attribute
	{
		public readonly object defaultValue;
		public AnnotationDefaultAttribute(object defaultValue) { this.defaultValue = defaultValue; }
	}
}

namespace IKVM.Runtime
{
	// Referenced only through the alias `using j = IKVM.Runtime.JNI;`.
	public static class JNI
	{
	}
}
