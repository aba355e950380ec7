/*
 * Builds XML-RPC value fragments from Java objects. The public serialize(Object) picks a typed
 * overload by runtime type. Lists and maps recurse back through it for every element, so nested
 * containers are written depth-first. Strings, dates, map keys and base64 text are XML-escaped,
 * while numbers and booleans are written as produced. null and unsupported types throw
 * IllegalArgumentException. The output types mirror what XmlRpcObjectParser reads back.
 */
namespace de.cyteren.com.rpc.xmlrpc
{
	public class XmlRpcObjectSerializer : global::System.Object
	{
		/// <summary>
		/// Writes elements in iteration order inside array and data tags. An empty list gives an
		/// array with an empty data element.
		/// </summary>
		private static global::System.String serialize(global::java.util.List list)
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<value><array><data>");
			global::java.util.Iterator iterator = list.iterator();
			while (iterator.hasNext())
			{
				global::System.Object o = iterator.next();
				stringBuilder.append(global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(o));
			}
			stringBuilder.append("</data></array></value>");
			return stringBuilder.toString();
		}

		private static global::System.String serialize(global::java.util.Map map)
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<value><struct>");
			global::java.util.Iterator iterator = map.entrySet().iterator();
			while (iterator.hasNext())
			{
				// Keys are written through toString and escaped, so non-string keys come back from
				// the parser as their String form.
				global::java.util.Map.Entry entry = (global::java.util.Map.Entry)iterator.next();
				stringBuilder.append("<member>");
				stringBuilder.append("<name>");
				stringBuilder.append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(global::java.lang.Object.instancehelper_toString(entry.getKey())));
				stringBuilder.append("</name>");
				stringBuilder.append(global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(entry.getValue()));
				stringBuilder.append("</member>");
			}
			stringBuilder.append("</struct></value>");
			return stringBuilder.toString();
		}

		private static global::System.String serialize(global::java.util.Date date)
		{
			// Uses the same dashed pattern the parser tries first, formatted in the default time
			// zone, so a value round-trips when both sides share that zone.
			global::java.text.DateFormat dateFormat = new global::java.text.SimpleDateFormat("yyyy-MM-dd'T'HH:mm:ss");
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<value><dateTime.iso8601>");
			stringBuilder.append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(dateFormat.format(date)));
			stringBuilder.append("</dateTime.iso8601></value>");
			return stringBuilder.toString();
		}

		private static global::System.String serialize(global::System.String text)
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<value><string>");
			stringBuilder.append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(text));
			stringBuilder.append("</string></value>");
			return stringBuilder.toString();
		}

		public static global::System.String serialize(int i)
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<value><int>");
			// No escaping is needed because the text holds only digits and an optional minus sign.
			stringBuilder.append(global::java.lang.String.valueOf(i));
			stringBuilder.append("</int></value>");
			return stringBuilder.toString();
		}

		public static global::System.String serialize(bool b)
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<value><boolean>");
			// Written as 1 or 0, both of which the parser accepts.
			if (b)
			{
				stringBuilder.append("1");
			}
			else
			{
				stringBuilder.append("0");
			}
			stringBuilder.append("</boolean></value>");
			return stringBuilder.toString();
		}

		public static global::System.String serialize(double d)
		{
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<value><double>");
			// String.valueOf uses Java's double text. For example, 1.5 gives "1.5" and 1e10 gives
			// "1.0E10".
			stringBuilder.append(global::java.lang.String.valueOf(d));
			stringBuilder.append("</double></value>");
			return stringBuilder.toString();
		}

		private static global::System.String serialize(byte[] bytes)
		{
			global::sun.misc.BASE64Encoder base64Encoder = new global::sun.misc.BASE64Encoder();
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("<value><base64>");
			stringBuilder.append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(base64Encoder.encode(bytes)));
			stringBuilder.append("</base64></value>");
			return stringBuilder.toString();
		}

		/// <summary>
		/// The casts are what select the typed overloads. Without them, the call would resolve back
		/// to this method and recurse endlessly. Only Integer is accepted as a whole number, so a
		/// Long or Short falls through to the unsupported-type error.
		/// </summary>
		public static global::System.String serialize(global::System.Object o)
		{
			if (o is global::java.util.List)
			{
				return global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize((global::java.util.List)o);
			}
			if (o is global::java.util.Map)
			{
				return global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize((global::java.util.Map)o);
			}
			if (o is global::java.util.Date)
			{
				return global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize((global::java.util.Date)o);
			}
			if (o is global::System.String)
			{
				return global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize((global::System.String)o);
			}
			if (o is global::java.lang.Integer)
			{
				return global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(((global::java.lang.Integer)o).intValue());
			}
			if (o is global::java.lang.Boolean)
			{
				return global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(((global::java.lang.Boolean)o).booleanValue());
			}
			if (o is global::java.lang.Double)
			{
				return global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize(((global::java.lang.Double)o).doubleValue());
			}
			if (o is byte[])
			{
				return global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectSerializer.serialize((byte[])o);
			}
			if (o == null)
			{
				throw new global::java.lang.IllegalArgumentException("null cannot be a parameter for xml-rpc yet!");
			}
			// The message names the simple class name. For example, a Long yields "Long is not
			// supportet by XML-RPC...".
			throw new global::java.lang.IllegalArgumentException(global::java.lang.Object.instancehelper_getClass(o).getSimpleName() + " is not supportet by XML-RPC. Maybe you forgot to activate value translation?");
		}

		public XmlRpcObjectSerializer()
		{
		}
	}
}
