/*
 * Reports the Java class that an XML-RPC type corresponds to, as an unbounded Class.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.xmlrpc.types
{
	public interface XmlRpcType
	{
		[Signature("()Ljava/lang/Class<*>;")]
		global::java.lang.Class getJavaType();
	}
}
