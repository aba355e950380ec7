/*
 * Holds one authentication token per thread in a static ThreadLocal. A caller stores the token
 * with setCurrentAuthToken, code later on the same thread reads it with getCurrentAuthToken, and
 * removeCurrentAuthToken clears it. A token set on one thread is invisible on any other.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Object = java.lang.Object;
namespace de.cyteren.com.rpc.authentication
{
	public class RpcAuth : Object
	{
		/// <summary>
		/// Shared by all instances; each thread sees only its own slot.
		/// </summary>
		[Signature("Ljava/lang/ThreadLocal<Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;")]
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Static)]
		private static java.lang.ThreadLocal authTokenPerThread;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(3)]
		public RpcAuth()
		{
		}

		[Signature("<AuthToken::Lde/cyteren/com/rpc/authentication/RpcAuthToken;>()TAuthToken;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			152,
			144,
			134,
			106,
			144
		})]
		public static RpcAuthToken getCurrentAuthToken()
		{
			// get() returns null when this thread never set a token or set null explicitly.
			RpcAuthToken rpcAuthToken = (RpcAuthToken)RpcAuth.authTokenPerThread.get();
			if (rpcAuthToken == null)
			{
				// Clears the thread's empty entry before throwing, so a failed lookup leaves
				// nothing behind.
				RpcAuth.authTokenPerThread.remove();
				string message = "Authentication information is not available for current execution.";
				throw new java.lang.IllegalStateException(message);
			}
			return rpcAuthToken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			164,
			107
		})]
		public static void setCurrentAuthToken(RpcAuthToken authToken)
		{
			RpcAuth.authTokenPerThread.set(authToken);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			169,
			106
		})]
		public static void removeCurrentAuthToken()
		{
			// Clears the slot, so a reused thread does not carry the previous token into its next
			// call.
			RpcAuth.authTokenPerThread.remove();
		}

		[LineNumberTable(5)]
		static RpcAuth()
		{
			RpcAuth.authTokenPerThread = new java.lang.ThreadLocal();
		}
	}
}
