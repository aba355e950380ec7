/*
 * Declares FilePolicy, a two-valued enum in Java enum form, and the service-side completion event
 * that wraps an IncomingFile.
 */
using System;
using ikvm.@internal;
using de.cyteren.com.rpc.services;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	[Serializable]
	public sealed class FilePolicy : java.lang.Enum
	{
		private FilePolicy(string name, int ordinal)
			: base(name, ordinal)
		{
			GC.KeepAlive(this);
		}
		
		public static FilePolicy[] values()
		{
			// Cloning hands each caller its own array, so changing the result cannot alter the
			// shared allValues.
			return (FilePolicy[])FilePolicy.allValues.Clone();
		}
		
		public static FilePolicy valueOf(string name)
		{
			// Looks a constant up by its exact name, such as "DENY", through
			// java.lang.Enum.valueOf.
			return (FilePolicy)java.lang.Enum.valueOf(ClassLiteral<FilePolicy>.Value, name);
		}
		
		/// <summary>
		/// Ordinals follow construction order, ACCEPT 0 and DENY 1, and allValues lists them in
		/// that same order.
		/// </summary>
		static FilePolicy()
		{
			FilePolicy.ACCEPT = new FilePolicy("ACCEPT", 0);
			FilePolicy.DENY = new FilePolicy("DENY", 1);
			FilePolicy.allValues = new FilePolicy[]
			{
				FilePolicy.ACCEPT,
				FilePolicy.DENY
			};
		}
		
		public static FilePolicy ACCEPT;
		
		public static FilePolicy DENY;
		
		private static FilePolicy[] allValues;
	}
}

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	public class FiletransferCompletedEvent : global::java.lang.Object, RpcEvent
	{
		public FiletransferCompletedEvent(IncomingFile @file)
		{
			this._file = @file;
		}
		
		public virtual IncomingFile getFile()
		{
			return this._file;
		}
		
		private IncomingFile _file;
	}
}
