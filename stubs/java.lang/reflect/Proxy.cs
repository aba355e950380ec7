// Stand-in for Java's java.lang.reflect.Proxy and InvocationHandler (interface proxies over System.Runtime.Remoting.Proxies.RealProxy).
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Class = java.lang.Class;

namespace java.lang.reflect
{
	public interface InvocationHandler
	{
		object invoke(object proxy, Method method, object[] args);
	}

	public class Proxy : Object
	{
		public static object newProxyInstance(ClassLoader loader, Class[] interfaces, InvocationHandler handler)
		{
			return new HandlerProxy(interfaces.Select(c => c.getType()).ToArray(), handler).GetTransparentProxy();
		}

		// Every call goes to the handler with Java-boxed arguments (null when there are none);
		// the result is unboxed to the method's return type and exceptions pass through unchanged
		// (on Mono only exception classes marked [Serializable] can leave a RealProxy).
		private sealed class HandlerProxy : RealProxy, IRemotingTypeInfo
		{
			private readonly InvocationHandler handler;
			private readonly global::System.Type[] interfaces;

			internal HandlerProxy(global::System.Type[] interfaces, InvocationHandler handler) : base(interfaces[0])
			{
				this.interfaces = interfaces;
				this.handler = handler;
			}

			public string TypeName { get { return interfaces[0].FullName; } set { } }

			public bool CanCastTo(global::System.Type fromType, object o) { return interfaces.Any(fromType.IsAssignableFrom); }

			public override IMessage Invoke(IMessage message)
			{
				IMethodCallMessage call = (IMethodCallMessage)message;
				MethodInfo method = (MethodInfo)call.MethodBase;
				try
				{
					object[] args = call.ArgCount == 0 ? null : call.Args.Select(Class.box).ToArray();
					object result = handler.invoke(GetTransparentProxy(), new Method(method), args);
					return new ReturnMessage(method.ReturnType == typeof(void) ? null : Class.unbox(result, method.ReturnType), null, 0, call.LogicalCallContext, call);
				}
				catch (global::System.Exception e)
				{
					return new ReturnMessage(e, call);
				}
			}
		}
	}
}
