/*
 * Lists the three keys of a fax state map, id, state and timestamp, as a Java-style enum with
 * ordinals 0 to 2.
 */
using System;

namespace de.cyteren.integration.uci.v20
{
	////
	// * Keys of a fax state map (getFaxState, receiveFaxState).
	// 
	[Serializable]
	public sealed class FaxProperties : java.lang.Enum
	{
		public static readonly FaxProperties id = new FaxProperties("id", 0);
		public static readonly FaxProperties state = new FaxProperties("state", 1);
		public static readonly FaxProperties timestamp = new FaxProperties("timestamp", 2);

		private FaxProperties(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
