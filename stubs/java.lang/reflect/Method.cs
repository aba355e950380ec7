// Stand-in for Java's java.lang.reflect Type, Method, Field, Constructor and InvocationTargetException (over System.Reflection; values boxed as Java boxes).
using System.Linq;
using System.Reflection;
using ikvm.@internal;
using IKVM.Attributes;
using Class = java.lang.Class;

namespace java.lang.reflect
{
	public interface Type
	{
	}

	public sealed class Method : Object
	{
		private readonly MethodInfo method;

		internal Method(MethodInfo method) { this.method = method; }

		public string getName() { return method.Name; }
		public Class getDeclaringClass() { return Class.forType(method.DeclaringType); }
		public Type getGenericReturnType() { GenericSignature.methodTypes(method, out Type returnType); return returnType ?? Class.forType(method.ReturnType); }
		public Type[] getGenericParameterTypes() { return GenericSignature.methodTypes(method, out Type returnType) ?? method.GetParameters().Select(p => (Type)Class.forType(p.ParameterType)).ToArray(); }
		public object getAnnotation(Class annotationType) { return Class.findAnnotation(method.GetCustomAttributes(true), annotationType); }

		// The checked exceptions the converted code lists in its [Throws] attribute.
		public Class[] getExceptionTypes()
		{
			ThrowsAttribute throws = method.GetCustomAttribute<ThrowsAttribute>();
			return throws == null ? new Class[0] : throws.classes.Select(Class.forName).ToArray();
		}

		// What the target throws comes back wrapped in an InvocationTargetException, as in Java.
		public object invoke(object target, object[] args, CallerID callerID)
		{
			return Class.box(Constructor.call(() => method.Invoke(target, Constructor.unboxArguments(method, args))));
		}

		public override bool equals(object obj) { return obj is Method other && other.method.Equals(method); }
		public override int hashCode() { return method.GetHashCode(); }
		/// <summary>
		/// Gives only the class and method name, unlike Java's toString, which also gives
		/// modifiers, return type, parameter types and the throws clause.
		/// </summary>
		public override string toString() { return getDeclaringClass().getName() + "." + method.Name; }
	}

	public sealed class Field : Object
	{
		private readonly FieldInfo field;

		internal Field(FieldInfo field) { this.field = field; }

		public string getName() { return field.Name; }
		public Type getGenericType() { return GenericSignature.fieldType(field) ?? Class.forType(field.FieldType); }
		/// <summary>
		/// Does nothing in this stub, while Java's setAccessible turns access checks off or back
		/// on.
		/// </summary>
		public void setAccessible(bool flag) { }
		public object getAnnotation(Class annotationType) { return Class.findAnnotation(field.GetCustomAttributes(true), annotationType); }
		public object get(object target, CallerID callerID) { return Class.box(field.GetValue(target)); }
		public void set(object target, object value, CallerID callerID) { field.SetValue(target, Class.unbox(value, field.FieldType)); }
		public override bool equals(object obj) { return obj is Field other && other.field.Equals(field); }
		public override int hashCode() { return field.GetHashCode(); }
	}

	public sealed class Constructor : Object
	{
		private readonly ConstructorInfo constructor;

		internal Constructor(ConstructorInfo constructor) { this.constructor = constructor; }

		public object newInstance(object[] args) { return call(() => constructor.Invoke(unboxArguments(constructor, args))); }

		internal static object[] unboxArguments(MethodBase method, object[] args)
		{
			ParameterInfo[] parameters = method.GetParameters();
			return args == null ? null : args.Select((a, i) => Class.unbox(a, parameters[i].ParameterType)).ToArray();
		}

		internal static object call(global::System.Func<object> invocation)
		{
			try
			{
				return invocation();
			}
			catch (TargetInvocationException e)
			{
				throw new InvocationTargetException(e.InnerException);
			}
		}
	}

	public class InvocationTargetException : ReflectiveOperationException
	{
		public InvocationTargetException(global::System.Exception target) : base(null, target) { }
	}
}
