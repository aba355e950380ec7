// Stand-in for Smack's org.jivesoftware.smack.filter package: PacketFilter, AndFilter, PacketTypeFilter, IQTypeFilter.
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smack.filter
{
	public interface PacketFilter
	{
		bool accept(Packet packet);
	}

	public class AndFilter : PacketFilter
	{
		private readonly PacketFilter[] filters;

		/// <summary>
		/// There is no null check here, whereas Smack's AndFilter throws IllegalArgumentException
		/// for a null filter.
		/// </summary>
		public AndFilter(params PacketFilter[] filters) { this.filters = filters; }

		public virtual bool accept(Packet packet)
		{
			foreach (PacketFilter filter in filters)
			{
				if (!filter.accept(packet))
				{
					return false;
				}
			}
			return true;
		}
	}

	public class PacketTypeFilter : PacketFilter
	{
		private readonly java.lang.Class packetType;

		public PacketTypeFilter(java.lang.Class packetType) { this.packetType = packetType; }

		public virtual bool accept(Packet packet) { return packetType.isInstance(packet); }
	}

	public class IQTypeFilter : PacketFilter
	{
		private readonly IQ.Type type;

		public IQTypeFilter(IQ.Type type) { this.type = type; }

		public virtual bool accept(Packet packet) { return packet is IQ && ((IQ)packet).getType() == type; }
	}
}
