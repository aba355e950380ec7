/*
 * Reads XML-RPC values from a pull parser into plain Java objects. Each method consumes events
 * until its own closing tag, so callers pick up right after it. parseParams and parseValue are the
 * entry points. parseValue dispatches on the type tag and recurses through parseStruct and
 * parseArray for nested containers. Scalars become Integer, Double, Boolean, Date, byte[] or
 * String, structs become a HashMap keyed by member name, and arrays become a LinkedList in
 * document order. Malformed member or element layout is reported with IllegalArgumentException.
 */
namespace de.cyteren.com.rpc.xmlrpc
{
	public sealed class XmlRpcObjectParser : global::System.Object
	{
		public const global::System.String CHARSET = "UTF-8";

		/// <summary>
		/// Call just after a value start tag; returns at the matching value end tag. Unknown type
		/// tags are skipped. A value with no type tag yields its last text, and an empty one yields
		/// an empty string rather than null.
		/// </summary>
		public static global::System.Object parseValue(global::org.xmlpull.v1.XmlPullParser parser)
		{
			global::System.Object value = null;
			bool finished = false;
			global::System.String lastText = null;
			while (!finished)
			{
				// Every event is pulled here, including those inside typed tags that nextText does
				// not consume, and the loop only stops on a value end tag.
				int eventType = parser.next();
				if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.TEXT)
				{
					// Each text event overwrites the previous one, so only the last untyped text
					// is kept, untrimmed. For example, a value holding "  hi " yields "  hi ".
					lastText = parser.getText();
				}
				if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.START_TAG)
				{
					if (global::java.lang.String.instancehelper_equals(parser.getName(), "int"))
					{
						// nextText moves the parser onto the matching end tag. parseInt throws
						// NumberFormatException on text such as "7.0" or " 7".
						value = global::java.lang.Integer.valueOf(global::java.lang.Integer.parseInt(parser.nextText()));
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "i4"))
					{
						value = global::java.lang.Integer.valueOf(global::java.lang.Integer.parseInt(parser.nextText()));
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "double"))
					{
						value = global::java.lang.Double.valueOf(global::java.lang.Double.parseDouble(parser.nextText()));
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "boolean"))
					{
						value = global::java.lang.Boolean.valueOf(global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseBoolean(parser.nextText()));
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "dateTime.iso8601"))
					{
						// Typed child tags leave value non-null, so any whitespace text seen after
						// them is ignored by the end-tag fallback.
						value = global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseDate(parser.nextText());
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "base64"))
					{
						global::sun.misc.BASE64Decoder base64Decoder = new global::sun.misc.BASE64Decoder();
						value = base64Decoder.decodeBuffer(parser.nextText());
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "struct"))
					{
						// parseStruct consumes through the struct end tag, so the next event the
						// loop sees is the enclosing value end tag. Nested value tags are handled
						// by the recursive call and never end this loop early.
						value = global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseStruct(parser);
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "array"))
					{
						value = global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseArray(parser);
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "string"))
					{
						value = parser.nextText();
					}
				}
				else if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.END_TAG && global::java.lang.String.instancehelper_equals(parser.getName(), "value"))
				{
					finished = true;
					if (value == null)
					{
						value = lastText;
					}
					if (value == null)
					{
						value = "";
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Accepts "true", "1", "false" or "0", case-insensitively after trimming. For example, "
		/// TRUE " gives true, while "yes" throws ParseException with offset 0.
		/// </summary>
		private static bool parseBoolean(global::System.String value)
		{
			global::System.String text = global::java.lang.String.instancehelper_trim(value);
			if (value == null)
			{
				return false;
			}
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(text, "true") || global::java.lang.String.instancehelper_equalsIgnoreCase(text, "1"))
			{
				return true;
			}
			if (global::java.lang.String.instancehelper_equalsIgnoreCase(text, "false") || global::java.lang.String.instancehelper_equalsIgnoreCase(text, "0"))
			{
				return false;
			}
			throw new global::java.text.ParseException("Invalid XML-RPC boolean", 0);
		}

		/// <summary>
		/// Tries the dashed pattern first and falls back to the compact yyyyMMdd form. A failure on
		/// the second attempt propagates ParseException to parseValue. Neither pattern holds a
		/// zone, so SimpleDateFormat reads the time in the default time zone.
		/// </summary>
		private static global::java.util.Date parseDate(global::System.String value)
		{
			global::System.String text = global::java.lang.String.instancehelper_trim(value);
			global::java.text.DateFormat dateFormat = new global::java.text.SimpleDateFormat("yyyy-MM-dd'T'HH:mm:ss");
			try
			{
				return dateFormat.parse(text);
			}
			catch (global::java.text.ParseException)
			{
			}
			dateFormat = new global::java.text.SimpleDateFormat("yyyyMMdd'T'HH:mm:ss");
			return dateFormat.parse(text);
		}

		private static global::System.Object parseStruct(global::org.xmlpull.v1.XmlPullParser parser)
		{
			// HashMap does not keep member order. A repeated member name overwrites the earlier
			// value, so the last one wins.
			global::java.util.HashMap hashMap = new global::java.util.HashMap();
			bool finished = false;
			global::System.String name = null;
			while (!finished)
			{
				int eventType = parser.next();
				if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.START_TAG)
				{
					if (global::java.lang.String.instancehelper_equals(parser.getName(), "name"))
					{
						// A name must be followed by its value before the next name. Two names in
						// a row, or a value with no preceding name, throw.
						if (name != null)
						{
							throw new global::java.lang.IllegalArgumentException("malorganized struct");
						}
						name = parser.nextText();
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "value"))
					{
						if (name == null)
						{
							throw new global::java.lang.IllegalArgumentException("malorganized struct");
						}
						global::System.Object memberValue = global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseValue(parser);
						hashMap.put(name, memberValue);
						// Clearing the name lets the next member start. Member tags themselves are
						// skipped because only name and value matter.
						name = null;
					}
				}
				else if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.END_TAG && global::java.lang.String.instancehelper_equals(parser.getName(), "struct"))
				{
					finished = true;
				}
			}
			return hashMap;
		}

		private static global::System.Object parseArray(global::org.xmlpull.v1.XmlPullParser parser)
		{
			// Elements are appended in document order. Nested arrays or structs are consumed by
			// parseValue, so their end tags never reach this loop.
			global::java.util.LinkedList linkedList = new global::java.util.LinkedList();
			bool finished = false;
			bool inData = false;
			while (!finished)
			{
				int eventType = parser.next();
				if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.START_TAG)
				{
					if (global::java.lang.String.instancehelper_equals(parser.getName(), "data"))
					{
						// A second data tag in the same array is rejected.
						if (inData)
						{
							throw new global::java.lang.IllegalArgumentException("Malformattet array");
						}
						inData = true;
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "value"))
					{
						linkedList.add(global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseValue(parser));
					}
				}
				else if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.END_TAG && global::java.lang.String.instancehelper_equals(parser.getName(), "array"))
				{
					finished = true;
				}
			}
			return linkedList;
		}

		/// <summary>
		/// Only static methods are offered, so no instance can be created.
		/// </summary>
		private XmlRpcObjectParser()
		{
		}

		/// <summary>
		/// Collects each param's value in order into an Object array. An empty params element
		/// yields a zero-length array. A param opened inside another param throws. The loop ends at
		/// the params end tag, so the parser must be positioned at or before it.
		/// </summary>
		public static global::System.Object[] parseParams(global::org.xmlpull.v1.XmlPullParser parser)
		{
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
			bool finished = false;
			bool inParam = false;
			while (!finished)
			{
				int eventType = parser.next();
				if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.START_TAG)
				{
					if (global::java.lang.String.instancehelper_equals(parser.getName(), "param"))
					{
						if (inParam)
						{
							throw new global::java.lang.IllegalArgumentException("Malformattet params");
						}
						inParam = true;
					}
					else if (global::java.lang.String.instancehelper_equals(parser.getName(), "value"))
					{
						arrayList.add(global::de.cyteren.com.rpc.xmlrpc.XmlRpcObjectParser.parseValue(parser));
					}
				}
				else if (eventType == global::org.xmlpull.v1.XmlPullParser.__Fields.END_TAG)
				{
					if (global::java.lang.String.instancehelper_equals(parser.getName(), "param"))
					{
						// Resetting the flag on each param end tag allows the next sibling param
						// to open.
						inParam = false;
					}
					if (global::java.lang.String.instancehelper_equals(parser.getName(), "params"))
					{
						finished = true;
					}
				}
			}
			return arrayList.toArray();
		}
	}
}
