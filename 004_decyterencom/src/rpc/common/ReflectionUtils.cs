namespace de.cyteren.com.rpc.common
{
	using ikvm.@internal;
	using java.lang;
	using java.lang.reflect;

	/// <summary>
	/// Annotation lookup for procedures and their interfaces, and the type checks of return values.
	/// </summary>
	public sealed class ReflectionUtils : Object
	{
		private ReflectionUtils()
		{
		}

		/// <summary>
		/// The annotation on the procedure wins over the one on the interface; null if neither has
		/// one.
		/// </summary>
		public static object findRpcAnnotation(Class annotationType, Class rpcInterface, Method rpcProcedure)
		{
			object annotation = findRpcAnnotationFromProcedure(annotationType, rpcProcedure);
			if (annotation == null)
			{
				annotation = findRpcAnnotationFromInterface(annotationType, rpcInterface, rpcProcedure);
			}
			return annotation;
		}

		/// <summary>
		/// Looks at the given rpc interface, not at the interface that declares the procedure, so
		/// procedures inherited from a super-interface get the annotation of the interface used.
		/// </summary>
		public static object findRpcAnnotationFromInterface(Class annotationType, Class rpcInterface, Method rpcProcedure)
		{
			return rpcInterface.getAnnotation(annotationType);
		}

		public static object findRpcAnnotationFromProcedure(Class annotationType, Method rpcProcedure)
		{
			return rpcProcedure.getAnnotation(annotationType);
		}

		/// <summary>
		/// The raw class of a class or parameterized type; Object for type variables and wildcards.
		/// </summary>
		public static Class getClassOfType(Type type)
		{
			if (type is Class)
			{
				return (Class)type;
			}
			if (type is ParameterizedType)
			{
				return getClassOfType(((ParameterizedType)type).getRawType());
			}
			return ClassLiteral<Object>.Value;
		}

		/// <summary>
		/// Assignable, or a primitive expected and its wrapper given, since values come back boxed;
		/// anything for void, which XML-RPC answers with true (XmlRpcRequestExecutor).
		/// </summary>
		public static bool isActualClassCompatibleToExpectedClass(Class expectedClass, Class actualClass)
		{
			if (expectedClass == Void.TYPE || expectedClass.isAssignableFrom(actualClass))
			{
				return true;
			}
			return (expectedClass == Integer.TYPE && actualClass == ClassLiteral<Integer>.Value)
				|| (expectedClass == Long.TYPE && actualClass == ClassLiteral<Long>.Value)
				|| (expectedClass == Double.TYPE && actualClass == ClassLiteral<Double>.Value)
				|| (expectedClass == Boolean.TYPE && actualClass == ClassLiteral<Boolean>.Value);
		}
	}
}
