/*
 * Wraps one reflected RPC method together with the object it runs on and the auth token type it
 * requires. The constructor stores these, then looks up the RpcValueTranslation annotation from
 * the given class and the method to set a value-translation flag. execute calls the method
 * reflectively on the stored instance and passes a lazily created caller ID shared across the
 * process. The getters expose the method's generic parameter and return types, the flag and the
 * token type.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using de.cyteren.com.rpc;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.common;
using ikvm.@internal;
using java.lang;
using java.lang.annotation;
using java.lang.reflect;
using java.util;

namespace de.cyteren.com.rpc.server
{
    [Implements(new string[] { "de.cyteren.com.rpc.server.RpcProcessor" })]
    public class RpcProcessorImpl : Object, RpcProcessor
    {
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Signature("Ljava/lang/Class<+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;")]
        private Class authType;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private Method rpcProcedure;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private object rpcInstance;
        // Not final because setValueTranslationForCall assigns it from inside the constructor; it
        // keeps its default of false when no annotation is found.
        private bool valueTranslation;

        [SpecialName]
        private static CallerID callerId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 6, 151, 134, 140 })]
        [Signature("(Ljava/lang/Class<*>;)V")]
        private void setValueTranslationForCall(Class cls)
        {
            // The lookup reads rpcProcedure, so that field must be assigned before this method
            // runs.
            RpcValueTranslation valueTranslationAnnotation = (RpcValueTranslation)ReflectionUtils.findRpcAnnotation(ClassLiteral<RpcValueTranslation>.Value, cls, rpcProcedure);
            if (valueTranslationAnnotation != null)
            {
                valueTranslation = valueTranslationAnnotation.value();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 164, 104, 104, 103, 103, 103 })]
        [Signature("(Ljava/lang/reflect/Method;Ljava/lang/Class<*>;Ljava/lang/Object;Ljava/lang/Class<+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;)V")]
        internal RpcProcessorImpl(Method method, Class cls, object instance, Class authToken)
        {
            authType = authToken;
            rpcProcedure = method;
            rpcInstance = instance;
            // Must come after the three assignments above, since the annotation lookup depends on
            // rpcProcedure.
            setValueTranslationForCall(cls);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(31)]
        [Throws(new string[] { "java.lang.Exception" })]
        public virtual object execute(params object[] parameters)
        {
            // Exceptions from the target method come back the way Method.invoke reports them and
            // are declared here only as Exception.
            return rpcProcedure.invoke(rpcInstance, parameters, getCallerId());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(36)]
        public virtual Type[] getExpectedParameterTypes()
        {
            // Generic types keep their type arguments, so a List<String> parameter is reported
            // with String rather than as a raw List.
            return rpcProcedure.getGenericParameterTypes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(41)]
        public virtual Type getReturnValueType()
        {
            return rpcProcedure.getGenericReturnType();
        }

        public virtual bool getValueTranslation()
        {
            return valueTranslation;
        }

        [Signature("()Ljava/lang/Class<+Lde/cyteren/com/rpc/authentication/RpcAuthToken;>;")]
        public virtual Class getAuthTokenType()
        {
            return authType;
        }

        [SpecialName]
        private static CallerID getCallerId()
        {
            // Built on first use and then reused for every call on every processor, because the
            // field is static.
            if (callerId == null)
            {
                callerId = new CallerIdImpl();
            }
            return callerId;
        }

        // Empty subclass that exists only to give CallerID a concrete instance.
        private sealed class CallerIdImpl : CallerID
        {
            internal CallerIdImpl()
            {
            }
        }
    }
}
