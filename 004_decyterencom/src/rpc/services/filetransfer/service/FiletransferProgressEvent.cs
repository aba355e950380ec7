/*
 * Event that wraps an incoming file and reports its progress on demand. Unlike the failed and
 * requested events, it does not implement RpcEvent.
 */
using System;
using ikvm.@internal;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
	public class FiletransferProgressEvent : java.lang.Object
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private IncomingFile _file;

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 171, 104, 103})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FiletransferProgressEvent(IncomingFile file)
		{
			_file = file;
		}

		public virtual IncomingFile getFile()
		{
			return _file;
		}

		[global::IKVM.Attributes.LineNumberTable(46)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual double getProgress()
		{
			// Reads the file's progress at call time rather than storing a snapshot, so repeated
			// calls on one event can differ; a null file from the constructor makes this throw.
			return _file.getProgress();
		}
	}
}
