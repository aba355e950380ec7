/*
 * Converts between LoginUrlAuthToken and URL for the RPC layer and keeps a cache keyed by login
 * id. The cache lets the URL-to-token direction recover the token. Converting a token records it;
 * converting a URL looks it up by the URL's user part, so the lookup finds only tokens that were
 * converted earlier and not cleared. The untyped overloads cast and delegate to the typed ones.
 */
namespace de.cyteren.integration.uci.v21.client.transport
{
    using System;
    using System.Runtime.CompilerServices;
    using java.util.concurrent;
    using org.apache.commons.lang;
    using de.cyteren.com.rpc.authentication;
    using de.cyteren.com.rpc.common;
    using de.cyteren.com.rpc.xmlrpc.http;

    internal sealed class LoginUrlAuthTokenConverter : java.lang.Object, RpcAuthTokenConverter
    {
        internal LoginUrlAuthTokenConverter(): base()
        {
            // Initial capacity 16 and load factor 0.75; a concurrency level of 1 sizes the map for
            // one concurrent updater.
            cache = new ConcurrentHashMap(16, 0.75f, 1);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void clearFromCache(LoginUrlAuthToken loginToken)
        {
            cache.remove(loginToken.getLoginId());
        }

        public URL convert(LoginUrlAuthToken loginToken)
        {
            URL url = loginToken.getUrl();
            Validate.notNull(url, "authToken.url");
            // Runs only after the URL check, so a null URL leaves the cache unchanged; a later
            // token with the same login id replaces the earlier one.
            cache.put(loginToken.getLoginId(), loginToken);
            return url;
        }

        /// <summary>
        /// Returns null when the URL has no user info or no cached token exists under that user.
        /// </summary>
        public LoginUrlAuthToken convert(URL url)
        {
            String user = url.getUser();
            if (user != null)
            {
                return (LoginUrlAuthToken) cache.get(user);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal void clearCache()
        {
            cache.clear();
        }

        public java.lang.Class getAuthType()
        {
            return ikvm.@internal.ClassLiteral<LoginUrlAuthToken>.Value;
        }

        public java.lang.Class getTransportType()
        {
            return ikvm.@internal.ClassLiteral<URL>.Value;
        }

        /// <summary>
        /// Throws ClassCastException for any token type other than the one this converter reports.
        /// </summary>
        public RpcTransportToken convert(RpcAuthToken authToken)
        {
            return convert((LoginUrlAuthToken) authToken);
        }

        public RpcAuthToken convert(RpcTransportToken transportToken)
        {
            return convert((URL) transportToken);
        }

        private ConcurrentMap cache;
    }
}
