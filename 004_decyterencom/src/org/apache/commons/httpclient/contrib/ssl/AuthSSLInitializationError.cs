/*
 * Defines an error type that derives from java.lang.Error instead of java.lang.Exception, so
 * handlers that catch only java.lang.Exception let it pass; it carries at most a message and adds
 * no state of its own.
 */
namespace org.apache.commons.httpclient.contrib.ssl
{
    [global::System.Serializable]
    public class AuthSSLInitializationError : global::java.lang.Error
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 2, 102 })]
        public AuthSSLInitializationError() : base()
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 11, 103 })]
        public AuthSSLInitializationError(string message) : base(message)
        {
        }
        
        /// <summary>
        /// Deserialization constructor needed because the class is marked Serializable; the base
        /// class restores all state.
        /// </summary>
        [global::IKVM.Attributes.HideFromJava]
        protected AuthSSLInitializationError(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
