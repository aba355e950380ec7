/*
 * Checked exception that pairs the usual message and optional cause with an integer failure code,
 * which callers read back through getCode. The nested Codes class holds the values the connector
 * assigns: 1 for an I/O failure while connecting, 2 when the server host cannot be resolved, and 3
 * when login is rejected.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;


#pragma warning disable 626
#pragma warning disable 169

namespace de.cyteren.com.xmpp.smack
{
	[global::System.Serializable]
	public class XmppConnectionException : global::java.lang.Exception
	{
		/// <summary>
		/// The code is stored on every construction path except deserialization, which only
		/// restores the base exception state.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 175, 104, 103 })]
		internal XmppConnectionException(int code)
		{
			this._code = code;
		}

		[LineNumberTable(new byte[] { 159, 181, 105, 103 })]
		internal XmppConnectionException(int code, string message) : base(message)
		{
			this._code = code;
		}

		[LineNumberTable(new byte[] { 159, 187, 106, 103 })]
		internal XmppConnectionException(int code, string message, global::System.Exception cause) : base(message, cause)
		{
			this._code = code;
		}

		public virtual int getCode()
		{
			return this._code;
		}

		[HideFromJava]
		protected XmppConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private int _code;

		private const long serialVersionUID = -7682171923657469286L;

		[SourceFile("XmppConnectionException.java")]
		[InnerClass(null, Modifiers.Static | Modifiers.Public)]
		public class Codes : global::java.lang.Object
		{
			[LineNumberTable(15)]
			public Codes()
			{
			}

			public const int IO_ERROR = 1;

			public const int UNKNOWN_HOST = 2;

			public const int AUTHENTICATION_FAILED = 3;
		}
	}
}
