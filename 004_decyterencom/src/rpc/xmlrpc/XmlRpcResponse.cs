/*
 * Holds the result of an XML-RPC call: either a fault with a message and code, as isFault reports,
 * or a result object.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.xmlrpc
{
	public interface XmlRpcResponse
	{
		bool isFault();
		string getFaultMessage();
		int getFaultCode();
		object getResult();
	}
}
