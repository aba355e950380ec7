/*
 * Serves as the RPC authentication token for a login. The constructor derives an MD5 digest of
 * "loginId*password" and writes that digest and the login id into the server URL, so requests to
 * that URL carry them. For example, "user1" with password "pw" hashes the string "user1*pw".
 */
using System;
using IKVM.Attributes;
using de.cyteren.com.rpc.authentication;
using de.cyteren.com.rpc.xmlrpc.http;
using de.cyteren.integration.uci.v21.client.utils;
using org.apache.commons.lang;

namespace de.cyteren.integration.uci.v21.client.transport
{
	[Implements(new string[] { "de.cyteren.com.rpc.authentication.RpcAuthToken" })]
	internal sealed class LoginUrlAuthToken : global::java.lang.Object, RpcAuthToken
	{
		internal URL getUrl()
		{
			return this.url;
		}

		internal string getLoginId()
		{
			return this.loginId;
		}

		internal LoginUrlAuthToken(string loginId, string password, URL serverUrl)
		{
			Validate.notEmpty(loginId, "loginId=empty");
			Validate.notNull(password, "password=null");
			Validate.notNull(serverUrl, "serverUrl=null");
			this.loginId = loginId;
			this.authHash = MD5.toMd5Digest(new global::java.lang.StringBuilder().append(loginId).append("*").append(password).toString());
			this.url = serverUrl;
			// The passed URL object itself is changed, so the caller's URL also carries the auth
			// hash and user afterwards.
			this.url.setAuth(this.authHash);
			this.url.setUser(loginId);
		}

		// Only loginId feeds the hash, giving 31 plus the login id's string hash, so tokens for
		// the same login fall into the same map bucket.
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((this.loginId != null) ? global::java.lang.String.instancehelper_hashCode(this.loginId) : 0);
			return num;
		}

		private string loginId;

		private string authHash;

		private URL url;
	}
}
