using Validate = org.apache.commons.lang.Validate;

namespace de.cyteren.com.rpc.common
{
    /// <summary>
    /// Remote procedure call request client.
    /// <para />
    /// The request specifies the <b>name</b> of the procedure (= method name) to
    /// invoke as a string, and an array of <b>parameters</b> using a
    /// <b>supported</b> data type.
    /// <para/>
    /// A request <i>may</i> also be associated with <b>transport tokens</b>.
    /// If a request is transmitted over the Atmosphere transport, a target
    /// transport token should be specified. Only the Atmosphere transport
    /// <b>requires</b> the target transport token to be set.
    /// <para/>
    /// Use <see cref="createRequestWithTarget" /> to create a request associated with a
    /// target transport token. Use <see cref="createRequestWithSource" /> to create a
    /// request associated with a source transport token, and invoke
    /// <see cref="setTargetTransportToken" /> later to associate it with a target
    /// transport token.
    /// </summary>
    public class RpcRequest 
    {
        /// <summary>
        /// The transport token that the request is to be sent to. Never
        /// <code>null</code> - if the transport requires a target transport token,
        /// the response is silently dropped by the corresponding request-response
        /// correlator.
        /// </summary>
        private RpcTransportToken targetTransportToken;

        /// <summary>
        /// The token the request is sent from. It is null until a factory or
        /// setSourceTransportToken assigns it, and it can be assigned only once.
        /// </summary>
        private RpcTransportToken sourceTransportToken;

        /// <summary>
        /// The name of the method to invoke. Never <code>null</code> or empty.
        /// </summary>
        private readonly string methodName;

        /// <summary>
        /// The parameters to pass to the procedure. May be <code>null</code>.
        /// </summary>
        private readonly object[] parameters;

        /// <summary>
        /// Creates a request to invoke the procedure with the specified name,
        /// passing the given parameters..
        /// </summary>
        /// <param name="name"> the name of the procedure
        /// </param>
        /// <param name="params">
        /// the parameters to pass to the procedure (may be
        /// <code>null</code>)
        /// </param>
        /// <param name="targetTransportToken">
        /// the transport token to send the request to
        /// 
        /// </param>
        /// <returns> an <code>RpcRequest</code>
        /// </returns>
        /// <exception cref="java.lang.IllegalArgumentException">
        /// if <code>name</code> or <code>targetTransportToken</code> is
        /// <code>null</code>, or if <code>name</code> is an empty
        /// string
        /// </exception>
        public static RpcRequest createRequestWithTarget(string name,
                object[] @params, RpcTransportToken targetTransportToken)
        {
            // The token is checked before the name. With a null token and an empty name, the token
            // message is the one reported; both cases throw IllegalArgumentException.
            Validate.notNull(targetTransportToken, "targetTransportToken=null");

            // The constructor enforces the non-empty name rule for both factories.
            RpcRequest request = new RpcRequest(name, @params);
            request.targetTransportToken = targetTransportToken;
            return request;
        }

        /// <summary>
        /// Returns the parameters to be passed to the execution of this request.
        /// </summary>
        /// <returns> always an array, which may be empty
        /// 
        /// </returns>
        public virtual object[] getParameters()
        {
            // Returns the array reference given at creation, not a copy, so caller changes to its
            // elements show through. It is null if null was passed.
            return parameters;
        }

        /// <summary>
        /// Returns the name of the procedure to execute.
        /// </summary>
        /// <returns> always a non-<code>null</code>, non-empty string
        /// 
        /// </returns>
        public virtual string getMethodName()
        {
            return methodName;
        }

        /// <summary>
        /// Returns the transport token that the request is to be sent to. Never
        /// <code>null</code> - if the transport requires a target transport token,
        /// the response is silently dropped by the corresponding request-response
        /// correlator.
        /// 
        /// </summary>
        /// <returns> a transport token instance
        /// 
        /// </returns>
        public virtual RpcTransportToken getTargetTransportToken()
        {
            // Null for requests created by createRequestWithSource until setTargetTransportToken
            // is called.
            return targetTransportToken;
        }

        /// <summary>
        /// Returns the transport token that the request is to be sent from.
        /// Never <code>null</code>
        /// 
        /// </summary>
        /// <returns> a transport token instance
        /// 
        /// </returns>
        public virtual RpcTransportToken getSourceTransportToken()
        {
            // Null for requests created by createRequestWithTarget until setSourceTransportToken
            // is called.
            return sourceTransportToken;
        }

        /// <summary>
        /// Creates an RPC request.
        /// </summary>
        /// <param name="name"> the name of the procedure
        /// </param>
        /// <param name="params">
        /// the parameters to pass to the procedure (may be
        /// <code>null</code>)
        /// 
        /// </param>
        /// <exception cref="java.lang.IllegalArgumentException">
        /// if <code>name</code> is empty
        /// </exception>
        private RpcRequest(string name, object[] @params)
        {
            // notEmpty rejects null and "" but accepts whitespace-only names.
            Validate.notEmpty(name, "methodName=empty");

            this.methodName = name;
            this.parameters = @params;
        }

        /// <summary>
        /// Creates a request to invoke the procedure with the specified name,
        /// passing the given parameters..
        /// </summary>
        /// <param name="name"> the name of the procedure
        /// </param>
        /// <param name="params">
        /// the parameters to pass to the procedure (may be
        /// <code>null</code>)
        /// </param>
        /// <param name="sourceTransportToken">
        /// the transport token to send the request as
        /// </param>
        /// <returns> an <code>RpcRequest</code>
        /// </returns>
        /// <exception cref="java.lang.IllegalArgumentException">
        /// if <code>name</code> or <code>sourceTransportToken</code> is
        /// <code>null</code>, or if <code>name</code> is an empty
        /// string
        /// </exception>
        public static RpcRequest createRequestWithSource(string name,
                object[] @params, RpcTransportToken sourceTransportToken)
        {
            Validate.notNull(sourceTransportToken, "sourceTransportToken=null");

            RpcRequest request = new RpcRequest(name, @params);
            request.sourceTransportToken = sourceTransportToken;
            return request;
        }

        /// <summary>
        /// Sets the source transport token for the request. Note that the source
        /// transport token can only be set <b>once</b>.
        /// </summary>
        /// <param name="sourceTransportToken">
        /// the transport token to send the request from
        /// </param>
        /// <exception cref="java.lang.IllegalArgumentException">
        /// if <code>sourceTransportToken</code> is
        /// <code>null</code>
        /// </exception>
        /// <exception cref="java.lang.IllegalStateException">
        /// if the source transport token has already been set
        /// </exception>
        public virtual void setSourceTransportToken(RpcTransportToken sourceTransportToken)
        {
            // The once-only check runs before the null check. Passing null after a token is
            // already set throws IllegalStateException, not IllegalArgumentException.
            if (this.sourceTransportToken != null)
            {
                throw new java.lang.IllegalStateException(
                        "sourceTransportToken can only be set once.");
            }

            // Rejecting null keeps a null field meaning "not yet set", which the once-only check
            // depends on.
            Validate.notNull(sourceTransportToken, "sourceTransportToken=null");
            this.sourceTransportToken = sourceTransportToken;
        }

        /// <summary>
        /// Sets the target transport token for the request. Note that the target
        /// transport token can only be set <b>once</b>.
        /// </summary>
        /// <param name="targetTransportToken">
        /// the token to send the request to
        /// </param>
        /// <exception cref="java.lang.IllegalArgumentException">
        /// if <code>targetTransportToken</code> is
        /// <code>null</code>
        /// </exception>
        /// <exception cref="java.lang.IllegalStateException">
        /// if the target transport token has already been set
        /// </exception>
        public virtual void setTargetTransportToken(RpcTransportToken targetTransportToken)
        {
            // As with the source token, the state check comes first. A second call throws
            // IllegalStateException even when its argument is null.
            if (this.targetTransportToken != null)
            {
                throw new java.lang.IllegalStateException(
                        "targetTransportToken can only be set once.");
            }

            // Rejecting null keeps a null field meaning "not yet set", so the once-only rule
            // holds.
            Validate.notNull(targetTransportToken, "targetTransportToken=null");
            this.targetTransportToken = targetTransportToken;
        }
    }
}
