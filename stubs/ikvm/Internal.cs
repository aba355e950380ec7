// Stand-in for IKVM's ikvm.internal (ClassLiteral, CallerID, AnnotationAttributeBase), ikvm.runtime.Util, ikvm.lang and ikvm.extensions.
using System.Collections.Generic;
using System.Reflection;
using IKVM.Attributes;
using java.lang;

namespace ikvm.@internal
{
	public static class ClassLiteral<T>
	{
		public static readonly Class Value = Class.forType(typeof(T));
	}

	public abstract class CallerID
	{
	}

	// Base of the attribute classes standing for Java annotations: holds the element values by name,
	// falling back to the [AnnotationDefault] on the annotation interface's method.
	public abstract class AnnotationAttributeBase : System.Attribute, java.lang.annotation.Annotation
	{
		private readonly Class annotationClass;
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		protected AnnotationAttributeBase(Class annotationType) { annotationClass = annotationType; }

		// IKVM's encoding: { (byte)'@', "Ltype;", name1, value1, name2, value2, ... }.
		protected void setDefinition(object[] definition)
		{
			for (int i = 2; i + 1 < definition.Length; i += 2) values[(string)definition[i]] = definition[i + 1];
		}

		protected void setValue(string name, object value) { values[name] = value; }

		protected object getValue(string name)
		{
			if (!values.TryGetValue(name, out object value))
				value = annotationClass.getType().GetMethod(name)?.GetCustomAttribute<AnnotationDefaultAttribute>()?.defaultValue;
			return value is System.Type type ? Class.forType(type) : value;
		}

		protected bool getBooleanValue(string name) { return System.Convert.ToBoolean(getValue(name)); }
		protected long getLongValue(string name) { return System.Convert.ToInt64(getValue(name)); }
	}
}

namespace ikvm.runtime
{
	public static class Util
	{
		// .NET exceptions the runtime raises become their Java counterparts, as a Java catch sees them.
		public static System.Exception mapException(System.Exception e)
		{
			switch (e)
			{
				case System.NullReferenceException _: return new NullPointerException(e.Message);
				case System.InvalidCastException _: return new ClassCastException(e.Message);
				case System.IndexOutOfRangeException _:
				case System.ArgumentOutOfRangeException _: return new IndexOutOfBoundsException(e.Message);
				default: return e;
			}
		}
	}
}

namespace ikvm.lang
{
	// Only imported (`using ikvm.lang;`); nothing in it is called.
	public static class CIL
	{
	}
}

namespace ikvm.extensions
{
	public static class ExtensionMethods
	{
		public static Class getClass(this object obj) { return java.lang.Object.instancehelper_getClass(obj); }
	}
}
