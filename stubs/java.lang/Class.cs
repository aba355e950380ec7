// Stand-in for Java's java.lang.Class (over System.Type; one instance per type, Java names with '$' for nested classes).
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using ikvm.@internal;
using Constructor = java.lang.reflect.Constructor;
using Field = java.lang.reflect.Field;
using Method = java.lang.reflect.Method;

namespace java.lang
{
	public sealed class Class : Object, java.lang.reflect.Type
	{
		private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		private static readonly ConcurrentDictionary<global::System.Type, Class> classes = new ConcurrentDictionary<global::System.Type, Class>();
		private static readonly Dictionary<global::System.Type, string> primitiveNames = new Dictionary<global::System.Type, string>
		{
			{ typeof(int), "int" }, { typeof(long), "long" }, { typeof(double), "double" }, { typeof(bool), "boolean" }, { typeof(byte), "byte" },
			{ typeof(sbyte), "byte" }, { typeof(char), "char" }, { typeof(short), "short" }, { typeof(float), "float" }, { typeof(void), "void" }
		};
		private readonly global::System.Type type;

		private Class(global::System.Type type) { this.type = type; }

		// java.lang.String and java.lang.Object are the .NET string and object, as in IKVM.
		internal static Class forType(global::System.Type type)
		{
			if (type == null) return null;
			if (type == typeof(String)) type = typeof(string);
			else if (type == typeof(Object)) type = typeof(object);
			return classes.GetOrAdd(type, t => new Class(t));
		}

		public static implicit operator Class(global::System.Type type) { return forType(type); }

		public global::System.Type getType() { return type; }

		public static Class forName(string name, CallerID callerID) { return forName(name); }
		/// <summary>
		/// The initialize and loader arguments are ignored, unlike Java, which loads through the
		/// given loader and leaves the class uninitialized when initialize is false.
		/// </summary>
		public static Class forName(string name, bool initialize, ClassLoader loader) { return forName(name); }
		public static Class forName(string name)
		{
			if (name == "java.lang.String") return forType(typeof(string));
			if (name == "java.lang.Object") return forType(typeof(object));
			string clrName = name.Replace('$', '+');
			foreach (Assembly assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
			{
				global::System.Type found = assembly.GetType(clrName, false);
				if (found != null) return forType(found);
			}
			throw new ClassNotFoundException(name);
		}

		public string getName()
		{
			if (primitiveNames.TryGetValue(type, out string primitive)) return primitive;
			if (type.IsArray) return "[" + descriptor(type.GetElementType());
			if (type == typeof(string)) return "java.lang.String";
			if (type == typeof(object)) return "java.lang.Object";
			if (type == typeof(global::System.Exception)) return "java.lang.Throwable";
			return type.FullName.Replace('+', '$');
		}

		private static string descriptor(global::System.Type type)
		{
			if (type.IsArray) return "[" + descriptor(type.GetElementType());
			if (!type.IsPrimitive) return "L" + forType(type).getName() + ";";
			string name = primitiveNames[type];
			return name == "boolean" ? "Z" : name == "long" ? "J" : name.Substring(0, 1).ToUpperInvariant();
		}

		public string getCanonicalName() { return type.IsArray ? forType(type.GetElementType()).getCanonicalName() + "[]" : getName().Replace('$', '.'); }
		public string getSimpleName() { return type.IsArray ? forType(type.GetElementType()).getSimpleName() + "[]" : getName().Substring(getName().LastIndexOfAny(new[] { '.', '$' }) + 1); }
		public override string toString() { return (type.IsInterface ? "interface " : type.IsPrimitive || type == typeof(void) ? "" : "class ") + getName(); }
		public bool isInterface() { return type.IsInterface; }
		public bool isPrimitive() { return type.IsPrimitive || type == typeof(void); }
		public bool isAssignableFrom(Class other) { return type.IsAssignableFrom(other.type); }
		public bool isInstance(object obj) { return type.IsInstanceOfType(obj); }
		/// <summary>
		/// For a value type this gives System.ValueType and for an array System.Array, whereas Java
		/// returns null for a primitive and Object for an array.
		/// </summary>
		public Class getSuperclass() { return type.IsInterface ? null : forType(type.BaseType); }
		/// <summary>
		/// Every class gets the one shared loader, whereas Java returns null for primitives and for
		/// classes of the bootstrap loader such as String.
		/// </summary>
		public ClassLoader getClassLoader() { return ClassLoader.instance; }

		// Only the interfaces this type names itself, not those it gets from its base type or other interfaces.
		public Class[] getInterfaces()
		{
			global::System.Type[] all = type.GetInterfaces();
			global::System.Type[] inherited = (type.BaseType?.GetInterfaces() ?? new global::System.Type[0]).Concat(all.SelectMany(i => i.GetInterfaces())).ToArray();
			return all.Where(i => !inherited.Contains(i)).Select(forType).ToArray();
		}

		public Method[] getDeclaredMethods() { return type.GetMethods(Declared).Select(m => new Method(m)).ToArray(); }

		// For an interface this includes the methods of the interfaces it extends.
		public Method[] getMethods()
		{
			IEnumerable<MethodInfo> methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			if (type.IsInterface) methods = methods.Concat(type.GetInterfaces().SelectMany(i => i.GetMethods()));
			return methods.Select(m => new Method(m)).ToArray();
		}

		public Constructor getConstructor(Class[] parameterTypes)
		{
			// A null parameterTypes throws here, unlike Java, which takes it as an empty array.
			ConstructorInfo constructor = type.GetConstructor(parameterTypes.Select(c => c.type).ToArray());
			if (constructor == null) throw new NoSuchMethodException(getName() + ".<init>");
			return new Constructor(constructor);
		}

		public Field[] getDeclaredFields(CallerID callerID) { return type.GetFields(Declared).Select(f => new Field(f)).ToArray(); }

		public object getAnnotation(Class annotationType) { return findAnnotation(type.GetCustomAttributes(true), annotationType); }

		// Annotations are the attribute classes implementing the annotation interface (see AnnotationAttributeBase).
		internal static object findAnnotation(object[] attributes, Class annotationType)
		{
			return attributes.FirstOrDefault(a => annotationType.type.IsInstanceOfType(a));
		}

		public object newInstance(CallerID callerID) { return newInstance(); }
		public object newInstance()
		{
			try
			{
				// Passing true lets private and other non-public parameterless constructors run,
				// whereas Java's newInstance throws IllegalAccessException for a constructor the
				// caller cannot reach.
				return global::System.Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			catch (global::System.MissingMethodException e)
			{
				throw new InstantiationException(e.Message);
			}
		}

		public override bool equals(object obj) { return ReferenceEquals(this, obj); }
		public override int hashCode() { return type.GetHashCode(); }

		// Values crossing reflection are boxed as Java boxes (java.lang.Integer ...), as IKVM does.
		internal static object box(object value)
		{
			switch (value)
			{
				case int i: return Integer.valueOf(i);
				case long l: return Long.valueOf(l);
				case double d: return Double.valueOf(d);
				case bool b: return Boolean.valueOf(b);
				default: return value;
			}
		}

		internal static object unbox(object value, global::System.Type target)
		{
			switch (value)
			{
				case Integer i when target == typeof(int): return i.intValue();
				case Long l when target == typeof(long): return l.longValue();
				case Double d when target == typeof(double): return d.doubleValue();
				case Boolean b when target == typeof(bool): return b.booleanValue();
				case Number n when target.IsPrimitive: return global::System.Convert.ChangeType(target == typeof(long) ? (object)n.longValue() : n.doubleValue(), target);
				default: return value;
			}
		}
	}

	public class ClassLoader : Object
	{
		internal static readonly ClassLoader instance = new ClassLoader();

		// The class path is the application's folder; null when the file is not there.
		public static java.io.InputStream getSystemResourceAsStream(string name)
		{
			string path = global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, name);
			return global::System.IO.File.Exists(path) ? new java.io.FileInputStream(path) : null;
		}
	}
}
