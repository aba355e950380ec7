// Stand-in for Java's java.util.Date and java.util.UUID (over System.DateTimeOffset and System.Guid).
using System;
using System.Globalization;

namespace java.util
{
	// Milliseconds since 1970-01-01 UTC; shown in the local time zone.
	public class Date : java.lang.Object
	{
		private readonly long time;
		public Date() : this(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }
		public Date(long time) { this.time = time; }
		public virtual long getTime() { return time; }
		public new virtual object clone() { return MemberwiseClone(); }
		public override string toString()
		{
			DateTime local = ToLocalDateTime();
			TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(local);
			// The zone is always written as a GMT offset such as GMT+01:00, where Java's Date
			// writes the zone's short name, such as CET, when it has one.
			return local.ToString("ddd MMM dd HH:mm:ss", CultureInfo.InvariantCulture) + " GMT" + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString("hh\\:mm") + " " + local.ToString("yyyy", CultureInfo.InvariantCulture);
		}
		internal DateTime ToLocalDateTime() { return DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime; }
		internal static Date FromLocalDateTime(DateTime local) { return new Date(new DateTimeOffset(DateTime.SpecifyKind(local, DateTimeKind.Local)).ToUnixTimeMilliseconds()); }
	}

	public sealed class UUID : java.lang.Object
	{
		private readonly Guid value;
		private UUID(Guid value) { this.value = value; }
		public static UUID randomUUID() { return new UUID(Guid.NewGuid()); }
		public override string toString() { return value.ToString(); }
	}
}
