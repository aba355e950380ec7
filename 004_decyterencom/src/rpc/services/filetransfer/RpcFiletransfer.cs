using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.services.filetransfer
{
	/// <summary>
	/// Chunked upload. initializeTransfer returns an id string, which sendBlock and finishTransfer
	/// take.
	/// </summary>
	public interface RpcFiletransfer
	{
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		string initializeTransfer(string str1, string str2, string str3, string str4, string str5);
		/// <summary>
		/// The int is a block index. The two arrays travel with the block.
		/// </summary>
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		bool sendBlock(string str, int i, byte[] barr1, byte[] barr2);
		[ThrowsAttribute(new string[] { "de.cyteren.com.rpc.RpcException" })]
		bool finishTransfer(string str, byte[] barr);
	}
}
