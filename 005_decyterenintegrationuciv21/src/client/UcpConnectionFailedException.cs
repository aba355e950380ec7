/*
 * Signals a failed connection attempt and carries an integer reason code beside the message and
 * cause held by the not-connected base exception. Callers construct it with a value from Codes and
 * read it back through getCode, so it can be caught as the base type or checked for the specific
 * reason.
 */
using System;
namespace de.cyteren.integration.uci.v21.client
{
	[global::System.Serializable]
	public class UcpConnectionFailedException : global::de.cyteren.integration.uci.ucp.v20.UcpNotConnectedException
	{
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static)]
		[global::IKVM.Attributes.SourceFile("UcpConnectionFailedException.java")]
		public class Codes : global::java.lang.Object
		{
			/// <summary>
			/// Values meant for the code argument; no constructor checks that a passed code is one
			/// of them.
			/// </summary>
			public const int TRANSPORT_FAILURE = 1;
			
			public const int UNKNOWN_HOST = 2;
			
			public const int AUTHENTICATION_FAILED = 3;
			
			public const int NO_UCP_SERVER = 4;
			
			public const int LOGIN_FAILED = 5;
			
			public const int SETTING_SERVICES_FAILED = 6;
			
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTable(32)]
			public Codes()
			{
			}
			
		}
		
		/// <summary>
		/// Every public constructor sets this once, and nothing changes it afterwards.
		/// </summary>
		private int code;
		
		private const long serialVersionUID = 220539344503889068L;
		
		[global::IKVM.Attributes.LineNumberTable(new byte[]
				{
					13, 104, 103
				})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UcpConnectionFailedException(int code) : base()
		{
			this.code = code;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[]
				{
					27, 105, 103
				})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UcpConnectionFailedException(int code, string message) : base(message)
		{
			this.code = code;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[]
				{
					44, 106, 103
				})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UcpConnectionFailedException(int code, string message, global::System.Exception cause) : base(message, cause)
		{
			// The message and cause go to the base exception; only the code is kept here.
			this.code = code;
		}
		
		/// <summary>
		/// Returns the code exactly as given, for example 2 when built with UNKNOWN_HOST.
		/// </summary>
		public virtual int getCode()
		{
			return code;
		}
		
		/// <summary>
		/// Used by .NET serialization; it passes info and context only to the base constructor.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected UcpConnectionFailedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
