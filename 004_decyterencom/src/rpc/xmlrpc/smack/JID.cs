/*
 * Models an XMPP address split into user, server and resource parts, used as an RPC transport
 * token. The constructor parses a full address string and requires non-blank user and server
 * parts. The static helpers read the logged-in address from an XMPPConnection and build a target
 * address on that same server. toString rebuilds the "user@server[/resource]" form from the three
 * fields, which the setters can change afterwards.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.jivesoftware.smack;
using de.cyteren.com.rpc.common;
using org.apache.commons.lang;
using java.lang;

namespace de.cyteren.com.rpc.xmlrpc.smack
{
	[Implements(new string[] {
		"de.cyteren.com.rpc.common.RpcTransportToken"
	})]
	public class JID : Object, RpcTransportToken
	{
		private string _user;

		private string _server;

		// Optional part: it may be null or blank, and toString then leaves out the "/resource"
		// suffix.
		private string _resource;

		// Returns the connection's own address as a JID, or null when the connection reports no
		// user. A null connection makes Validate.notNull throw IllegalArgumentException with the
		// given message.
		[LineNumberTable(new byte[] {
			35, 107, 103, 134, 201
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JID fetchFromConnection(XMPPConnection xmppConnection)
		{
			Validate.notNull(xmppConnection, "xmppConnection=null");
			string value = xmppConnection.getUser();
			return value != null ? new JID(value) : null;
		}

		public virtual string getServer()
		{
			return _server;
		}

		// Splits the address with Smack's parse helpers, then rejects it if the user or server
		// part is null or only whitespace. A string without "@", which leaves the user part empty,
		// therefore fails with "Invalid JID".
		[LineNumberTable(new byte[] {
			57, 104, 108, 108, 108, 159, 33, 144
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JID(string jid)
		{
			_user = org.jivesoftware.smack.util.StringUtils.parseName(jid);
			_server = org.jivesoftware.smack.util.StringUtils.parseServer(jid);
			_resource = org.jivesoftware.smack.util.StringUtils.parseResource(jid);
			if (_user == null || String.instancehelper_trim(_user) == "" || _server == null || String.instancehelper_trim(_server) == "")
			{
				throw new IllegalArgumentException("Invalid JID");
			}
		}

		// Builds an address for another user on the server this connection is logged in to. For
		// example, if the connection user is "me@h/x", targetUsername is "svc" and targetResource
		// is "r1", the result is "svc@h/r1". With an empty targetResource the result is "svc@h". A
		// null or empty targetUsername throws before the connection is read. The method returns
		// null when the connection has no user.
		[LineNumberTable(new byte[] {
			8, 107, 103, 134, 127, 7,
			139, 159, 2, 201
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JID createJidForTarget(XMPPConnection xmppConnection, string targetUsername, string targetResource)
		{
			Validate.notEmpty(targetUsername, "targetUsername=empty");
			JID connectionJid = fetchFromConnection(xmppConnection);
			if (connectionJid != null)
			{
				// The server comes from the connection's own address, so the caller never supplies
				// a host.
				string targetJid = new StringBuilder().append(targetUsername).append("@").append(connectionJid.getServer()).toString();
				if (!StringUtils.isEmpty(targetResource))
				{
					targetJid = new StringBuilder().append(targetJid).append("/").append(targetResource).toString();
				}
				return new JID(targetJid);
			}
			return null;
		}

		public virtual string getUser()
		{
			return _user;
		}

		[LineNumberTable(new byte[] {
			81, 150, 144, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setUser(string user)
		{
			// Uses the same rule as the constructor, so blank values are rejected, but the value
			// is stored untrimmed.
			if (user == null || String.instancehelper_trim(user) == "")
			{
				throw new IllegalArgumentException("Bad user");
			}
			_user = user;
		}

		[LineNumberTable(new byte[] {
			102, 150, 144, 103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setServer(string server)
		{
			if (server == null || String.instancehelper_trim(server) == "")
			{
				throw new IllegalArgumentException("Bad server");
			}
			_server = server;
		}

		public virtual string getResource()
		{
			return _resource;
		}

		public virtual void setResource(string resource)
		{
			_resource = resource;
		}

		[LineNumberTable(new byte[] {
			160, 65, 102, 109, 108, 109, 159, 1,
			191, 7
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.append(_user);
			stringBuilder.append("@");
			stringBuilder.append(_server);
			// A whitespace-only resource counts as absent, so the output never ends in a bare "/".
			if (_resource != null && !(String.instancehelper_trim(_resource) == ""))
			{
				stringBuilder.append(new StringBuilder().append("/").append(_resource).toString());
			}
			return stringBuilder.toString();
		}

		// Mixes resource, then server, then user with the multiplier 31, counting a null field as
		// 0. If all three are null, the result is 31*(31*(31*1+0)+0)+0 = 29791.
		[LineNumberTable(new byte[] {
			160, 80, 96, 98, 127, 3, 127, 3,
			127, 3
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((_resource != null) ? String.instancehelper_hashCode(_resource) : 0);
			num = 31 * num + ((_server != null) ? String.instancehelper_hashCode(_server) : 0);
			return 31 * num + ((_user != null) ? String.instancehelper_hashCode(_user) : 0);
		}
	}
}
