/*
 * Describes one field marked with the RpcValue annotation and reads or writes it on any instance
 * through reflection. findRpcValueFields builds the list for a class by walking from that class up
 * its superclass chain, and each entry takes its RPC name from the annotation, falling back to the
 * Java field name. Fields are made accessible when wrapped, so private ones work too, and every
 * reflective call passes this class's lazily created CallerID.
 */
using System;

namespace de.cyteren.com.rpc.valuetranslation
{
	public class RpcValueField : global::java.lang.Object
	{
		/// <summary>
		/// Made accessible in initField, so get and set skip Java access checks.
		/// </summary>
		private global::java.lang.reflect.Field field;
		private string rpcName;
		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID callerId;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 168, 103, 108 })]
		private void initField(global::java.lang.reflect.Field f)
		{
			this.field = f;
			this.field.setAccessible(true);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 174, 108, 144, 140 })]
		private void initRpcName(global::de.cyteren.com.rpc.annotation.RpcValue rpcValue, global::java.lang.reflect.Field f)
		{
			// StringUtils.isEmpty treats both null and an empty string as empty, so either
			// annotation value falls back to the field name; e.g. a field count with an empty
			// value gets rpcName count.
			this.rpcName = rpcValue.value();
			if (global::org.apache.commons.lang.StringUtils.isEmpty(this.rpcName))
			{
				this.rpcName = f.getName();
			}
		}
		/// <summary>
		/// Private; within this class, instances are created only by findRpcValueFields.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 161, 104, 103, 104 })]
		private RpcValueField(global::java.lang.reflect.Field f, global::de.cyteren.com.rpc.annotation.RpcValue rpcValue)
		{
			this.initField(f);
			this.initRpcName(rpcValue, f);
		}

		public virtual string getRpcName()
		{
			return this.rpcName;
		}		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(46)]
		public virtual string getName()
		{
			return this.field.getName();
		}
		/// <summary>
		/// Primitive values come back boxed; an instance of the wrong class raises
		/// IllegalArgumentException, as declared.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "java.lang.IllegalAccessException" })]
		[global::IKVM.Attributes.LineNumberTable(51)]
		public virtual object getValueOfInstance(object instance)
		{
			return this.field.get(instance, global::de.cyteren.com.rpc.valuetranslation.RpcValueField.getCallerId());
		}
		/// <summary>
		/// A value that cannot be assigned or unboxed to the field's type raises
		/// IllegalArgumentException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 7, 114 })]
		[global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalArgumentException", "java.lang.IllegalAccessException" })]
		public virtual void setValueOfInstance(object instance, object value)
		{
			this.field.set(instance, value, global::de.cyteren.com.rpc.valuetranslation.RpcValueField.getCallerId());
		}
		/// <summary>
		/// Keeps generic arguments, so the element type of a List&lt;String&gt; field stays
		/// visible.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(62)]
		public virtual global::java.lang.reflect.Type getGenericType()
		{
			return this.field.getGenericType();
		}
		/// <summary>
		/// Subclass fields come first, then each superclass in turn; the walk stops at Object,
		/// whose fields are never examined, so Object itself gives an empty list. A field hidden by
		/// a same-named subclass field still appears, once per declaring class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 17, 134, 144, 157, 147, 135, 240, 58, 230, 73, 170 })]
		[global::IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)Ljava/util/List<Lde/cyteren/com/rpc/valuetranslation/RpcValueField;>;")]
		public static global::java.util.List findRpcValueFields(global::java.lang.Class type)
		{
			global::java.util.LinkedList result = new global::java.util.LinkedList();
			while (!global::java.lang.Object.instancehelper_equals(global::ikvm.@internal.ClassLiteral<object>.Value, type))
			{
				global::java.lang.reflect.Field[] declaredFields = type.getDeclaredFields(global::de.cyteren.com.rpc.valuetranslation.RpcValueField.getCallerId());
				int count = declaredFields.Length;
				int index = 0;
				while (index < count)
				{
					global::java.lang.reflect.Field declaredField = declaredFields[index];
					// Only fields carrying RpcValue are kept; unannotated ones are skipped.
					global::de.cyteren.com.rpc.annotation.RpcValue rpcValue = (global::de.cyteren.com.rpc.annotation.RpcValue)declaredField.getAnnotation(global::ikvm.@internal.ClassLiteral<global::de.cyteren.com.rpc.annotation.RpcValue>.Value);
					if (rpcValue != null)
					{
						result.add(new global::de.cyteren.com.rpc.valuetranslation.RpcValueField(declaredField, rpcValue));
					}
					index++;
				}
				type = type.getSuperclass();
			}
			return result;
		}		
		/// <summary>
		/// Created on first use and then reused for every reflective call of this class.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		private static global::ikvm.@internal.CallerID getCallerId()
		{
			if (global::de.cyteren.com.rpc.valuetranslation.RpcValueField.callerId == null)
			{
				global::de.cyteren.com.rpc.valuetranslation.RpcValueField.callerId = new global::de.cyteren.com.rpc.valuetranslation.RpcValueField.CallerIdImpl();
			}
			return global::de.cyteren.com.rpc.valuetranslation.RpcValueField.callerId;
		}
		/// <summary>
		/// An empty subclass whose instance identifies RpcValueField to IKVM's reflection calls.
		/// </summary>
		private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}
		}
	}
}
