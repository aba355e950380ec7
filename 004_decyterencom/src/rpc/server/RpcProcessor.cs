/*
 * Describes one server-side callable. execute runs it with the given arguments, and the getters
 * report the expected auth token class, whether value translation applies, and the parameter and
 * return types used to check or convert arguments.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using j = IKVM.Runtime.JNI;
namespace de.cyteren.com.rpc.server
{
	public interface RpcProcessor
	{
		[Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;")]
		global::java.lang.Class getAuthTokenType();
		[ThrowsAttribute(new string[] { "java.lang.Exception" })]
		object execute(params object[] parameters);
		bool getValueTranslation();
		global::java.lang.reflect.Type[] getExpectedParameterTypes();
		global::java.lang.reflect.Type getReturnValueType();
	}
}
