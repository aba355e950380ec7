// Stand-in for Smack's org.jivesoftware.smack.packet.Packet and IQ (stanza addressing and the <iq> envelope).
using System.Security;
using System.Threading;

namespace org.jivesoftware.smack.packet
{
	public abstract class Packet
	{
		private static long lastId;
		private string packetId, from, to;

		// An id is made on first request, so every sent stanza has one that a reply can echo.
		public virtual string getPacketID() { return packetId ?? (packetId = "stub" + Interlocked.Increment(ref lastId)); }
		public virtual void setPacketID(string packetId) { this.packetId = packetId; }
		public virtual string getFrom() { return from; }
		public virtual void setFrom(string from) { this.from = from; }
		public virtual string getTo() { return to; }
		public virtual void setTo(string to) { this.to = to; }
		public abstract string toXML();
	}

	public abstract class IQ : Packet
	{
		private Type type = Type.GET;

		public virtual Type getType() { return type; }
		public virtual void setType(Type type) { this.type = type ?? Type.GET; }
		public abstract string getChildElementXML();

		public override string toXML()
		{
			return "<iq id='" + SecurityElement.Escape(getPacketID()) + "'"
				+ (getTo() != null ? " to='" + SecurityElement.Escape(getTo()) + "'" : "")
				+ (getFrom() != null ? " from='" + SecurityElement.Escape(getFrom()) + "'" : "")
				+ " type='" + type + "'>" + getChildElementXML() + "</iq>";
		}

		public class Type
		{
			public static readonly Type GET = new Type("get"), SET = new Type("set"), RESULT = new Type("result"), ERROR = new Type("error");
			private readonly string value;

			private Type(string value) { this.value = value; }

			public static Type fromString(string value)
			{
				// Any other value, null included, gives GET here, whereas Smack's fromString
				// returns null.
				return value == "set" ? SET : value == "result" ? RESULT : value == "error" ? ERROR : GET;
			}

			public override string ToString() { return value; }
		}
	}
}
