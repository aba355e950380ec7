/*
 * Defines a block-wise remote file transfer. initializeTransfer returns a transfer id, sendBlock
 * sends numbered blocks with a digest for each under that id, and finishTransfer closes the
 * transfer with a digest of the whole file. The file size is passed as a string.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.services.filetransfer
{
	public interface RpcFiletransfer
	{
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		string initializeTransfer(string description, string fileName, string mimeType, string fileSize, string digestName);
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		bool sendBlock(string id, int blockNumber, byte[] block, byte[] blockDigest);
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		bool finishTransfer(string id, byte[] fileDigest);
	}
}
