/*
 * Wraps an RPC failure in an exception that carries an integer error code next to its message. The
 * code is set once by a constructor and read back through getCode. The nested constant holders
 * group the known codes by the side that raises them. Client codes are negative. Server codes are
 * mostly positive, but the XML parse, XML serialization and value translation codes use the same
 * negative values on both sides, so those codes alone do not tell which side raised them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using Object = java.lang.Object;
namespace de.cyteren.com.rpc
{
	[Serializable]
	public class RpcException : java.lang.Exception
	{
		/// <summary>
		/// Error code supplied by the caller; no constructor checks it against the Codes constants,
		/// so any int is accepted.
		/// </summary>
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private int code;

		private const long serialVersionUID = -5442770316775135828L;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			122,
			105,
			103
		})]
		public RpcException(int errorCode, string errorMessage) : base(errorMessage)
		{
			this.code = errorCode;
		}

		/// <summary>
		/// Same as the two-argument form, but also keeps the underlying exception as the cause for
		/// chained stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			72,
			106,
			103
		})]
		public RpcException(int errorCode, string errorMessage, Exception cause) : base(errorMessage, cause)
		{
			this.code = errorCode;
		}

		public virtual int getCode()
		{
			return this.code;
		}

		/// <summary>
		/// Serialization constructor; the body itself assigns nothing, leaving restoration to the
		/// base class.
		/// </summary>
		[HideFromJava]
		protected RpcException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Holds constants only; Client and Server split the code space by the side that raises the
		/// error.
		/// </summary>
		[InnerClass(null, Modifiers.Public | Modifiers.Final | Modifiers.Static)]
		[SourceFile("RpcException.java")]
		public sealed class Codes : Object
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				159,
				184,
				230,
				160,
				65
			})]
			public Codes()
			{
			}

			[InnerClass(null, Modifiers.Public | Modifiers.Final | Modifiers.Static)]
			[SourceFile("RpcException.java")]
			public sealed class Client : Object
			{
				public const int PROXY_CREATION_FAILED = -1;

				public const int AUTH_CONVERTER_MISSING = -3;

				public const int AUTH_CONVERTER_EXCEPTION = -4;

				public const int AUTH_UNKNOWN = -5;

				public const int DEFAULT_SERVER_TOKEN_MISSING = -6;

				public const int AGENT_CREATION_FAILED = -7;

				public const int TRANSPORT_FAILURE = -8;

				public const int NO_RESPONSE_FROM_SERVER = -9;

				public const int RETURN_TYPE_MISMATCH = -10;

				public const int XML_PARSE_ERROR = -11;

				public const int XML_SERIALIZATION_ERROR = -12;

				public const int RETURN_TYPE_INVALID = -13;

				public const int VALUE_TRANSLATION_FAILED = -15;

				/// <summary>
				/// Values below -100 form separate groups, -101 for XMPP and -201 for the direct
				/// server, apart from the general client codes from -1 to -15.
				/// </summary>
				public const int XMPP_SERVICE_NAME_MISSING = -101;

				public const int DIRECT_SERVER_NOT_REGISTERED = -201;

				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(51)]
				public Client()
				{
				}
			}

			[InnerClass(null, Modifiers.Public | Modifiers.Final | Modifiers.Static)]
			[SourceFile("RpcException.java")]
			public sealed class Server : Object
			{
				public const int APPLICATION_EXCEPTION = 1;

				public const int PROCEDURE_NOT_AVAILABLE = 2;

				public const int AUTH_CONVERTER_MISSING = 3;

				public const int AUTH_CONVERTER_EXCEPTION = 4;

				public const int AUTH_UNKNOWN = 5;

				public const int PROCEDURE_EXECUTION_FAILED = 6;

				public const int SERVER_ERROR = 7;

				public const int TRANSPORT_FAILURE = 8;

				/// <summary>
				/// These three reuse the negative client values exactly, so a client and a server
				/// failure of these kinds produce the same code.
				/// </summary>
				public const int XML_PARSE_ERROR = -11;

				public const int XML_SERIALIZATION_ERROR = -12;

				public const int VALUE_TRANSLATION_FAILED = -15;

				/// <summary>
				/// Mirrors the client's -201 with the opposite sign.
				/// </summary>
				public const int DIRECT_SERVER_NOT_REGISTERED = 201;

				public const int DIRECT_SERVER_ALREADY_REGISTERED = 202;

				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(107)]
				public Server()
				{
				}
			}
		}
	}
}
