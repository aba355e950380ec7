/*
 * Two static entry points mirror each other: javaValueToRpcValue turns objects into maps for
 * sending, and rpcValueToJavaValue rebuilds them from the expected type on receipt. Both recurse
 * through translateListElements and translateMapValues, whose toRpc flag picks the direction,
 * while getTypeArgument gives each nested value its container's type argument. The class holds no
 * state.
 */
namespace de.cyteren.com.rpc.valuetranslation
{
	using de.cyteren.com.rpc.common;
	using java.lang;
	using java.lang.reflect;
	using java.util;

	/// <summary>
	/// Turns objects with RpcValue fields into maps of their rpc names, and back using the expected
	/// type. Lists and maps are translated element by element with their type arguments; all other
	/// values pass unchanged.
	/// </summary>
	public sealed class RpcValueTranslator : Object
	{
		private RpcValueTranslator()
		{
		}

		/// <summary>
		/// List is tested before Map, and an object becomes a map only when its runtime class has
		/// RpcValue fields; expectedType matters only for the type arguments of lists and maps.
		/// Example: an object whose field with rpc name "ids" holds a List&lt;Bean&gt; becomes a
		/// HashMap whose key "ids" maps to an ArrayList of Bean maps.
		/// </summary>
		public static object javaValueToRpcValue(object value, Type expectedType)
		{
			if (value == null)
			{
				return null;
			}
			if (value is List)
			{
				return translateListElements((List)value, expectedType, true);
			}
			if (value is Map)
			{
				return translateMapValues((Map)value, expectedType, true);
			}
			List fields = RpcValueField.findRpcValueFields(Object.instancehelper_getClass(value));
			if (fields.isEmpty())
			{
				return value;
			}
			HashMap struct_ = new HashMap();
			Iterator fieldIterator = fields.iterator();
			while (fieldIterator.hasNext())
			{
				RpcValueField field = (RpcValueField)fieldIterator.next();
				struct_.put(field.getRpcName(), javaValueToRpcValue(field.getValueOfInstance(value), field.getGenericType()));
			}
			return struct_;
		}

		public static object rpcValueToJavaValue(object value, Type expectedType)
		{
			if (value == null)
			{
				return null;
			}
			Class expectedClass = ReflectionUtils.getClassOfType(expectedType);
			if (value is Map)
			{
				// A map becomes an instance only when the expected class has RpcValue fields, and
				// newInstance needs an accessible no-argument constructor.
				List fields = RpcValueField.findRpcValueFields(expectedClass);
				if (fields.isEmpty())
				{
					return translateMapValues((Map)value, expectedType, false);
				}
				object instance = expectedClass.newInstance();
				Iterator fieldIterator = fields.iterator();
				while (fieldIterator.hasNext())
				{
					RpcValueField field = (RpcValueField)fieldIterator.next();
					// A key missing from the map yields null, so that field is set to null.
					field.setValueOfInstance(instance, rpcValueToJavaValue(((Map)value).get(field.getRpcName()), field.getGenericType()));
				}
				return instance;
			}
			if (value is List)
			{
				return translateListElements((List)value, expectedType, false);
			}
			// Any other value is returned as it is, without conversion to the expected type.
			return value;
		}

		private static ArrayList translateListElements(List list, Type listType, bool toRpc)
		{
			// The result is a new ArrayList whatever the class of the source list.
			ArrayList result = new ArrayList();
			Type elementType = getTypeArgument(listType, 0);
			Iterator iterator = list.iterator();
			while (iterator.hasNext())
			{
				object element = iterator.next();
				result.add(toRpc ? javaValueToRpcValue(element, elementType) : rpcValueToJavaValue(element, elementType));
			}
			return result;
		}

		private static HashMap translateMapValues(Map map, Type mapType, bool toRpc)
		{
			HashMap result = new HashMap();
			Type valueType = getTypeArgument(mapType, 1);
			Iterator iterator = map.entrySet().iterator();
			while (iterator.hasNext())
			{
				Map.Entry entry = (Map.Entry)iterator.next();
				// Keys are copied unchanged; only the values are translated.
				result.put(entry.getKey(), toRpc ? javaValueToRpcValue(entry.getValue(), valueType) : rpcValueToJavaValue(entry.getValue(), valueType));
			}
			return result;
		}

		/// <summary>
		/// The type argument at the index of a parameterized type; Object when there is none.
		/// </summary>
		private static Type getTypeArgument(Type type, int index)
		{
			if (type is ParameterizedType && ((ParameterizedType)type).getActualTypeArguments().Length > index)
			{
				return ((ParameterizedType)type).getActualTypeArguments()[index];
			}
			return ikvm.@internal.ClassLiteral<Object>.Value;
		}
	}
}
