/*
 * Declares an annotation for fields that carries one string element. Its attributes make it a Java
 * annotation interface that is documented, inherited and retained at run time, so reflection code
 * can read the element from annotated fields while the program runs.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.annotation
{
	[Implements(new string[] { "java.lang.annotation.Annotation" })]
	[Modifiers(Modifiers.Public | Modifiers.Interface | Modifiers.Abstract | Modifiers.Annotation)]
	[AnnotationAttribute("de.cyteren.com.rpc.annotation.RpcValueAttribute")]
	[global::java.lang.annotation.Documented(new object[] { (byte)64, "Ljava/lang/annotation/Documented;" })]
	[global::java.lang.annotation.Retention(new object[] { (byte)64, "Ljava/lang/annotation/Retention;", "value", new object[] { (byte)101, "Ljava/lang/annotation/RetentionPolicy, IKVM/OpenJDK/Core, Version=0/42/0/6, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "RUNTIME" } })]
	[global::java.lang.annotation.Target(new object[] { (byte)64, "Ljava/lang/annotation/Target;", "value", new object[] { (byte)91, new object[] { (byte)101, "Ljava/lang/annotation/ElementType, IKVM/OpenJDK/Core, Version=0/42/0/6, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "FIELD" } } })]
	[global::java.lang.annotation.Inherited(new object[] { (byte)64, "Ljava/lang/annotation/Inherited;" })]
	public interface RpcValue : global::java.lang.annotation.Annotation
	{
		// A field that carries the annotation without a value gets this default from value()
		// rather than null.
		[AnnotationDefault("")]
		string value();
	}
}
