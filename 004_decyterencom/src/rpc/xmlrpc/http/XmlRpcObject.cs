/*
 * Renders an object as an XML string through toXml.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.xmlrpc.http
{
	public interface XmlRpcObject
	{
		string toXml();
	}
}
