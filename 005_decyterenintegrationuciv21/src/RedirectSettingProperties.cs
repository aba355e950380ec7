/*
 * Declares six fixed instances on java.lang.Enum, each given its string name and an ordinal
 * counting up from 0 in declaration order; the constructor is private, so these six are all there
 * are.
 */
using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Keys of a redirect setting map; also the order property of a redirect settings request.
	// 
	[Serializable]
	public sealed class RedirectSettingProperties : java.lang.Enum
	{
		public static readonly RedirectSettingProperties type = new RedirectSettingProperties("type", 0);
		public static readonly RedirectSettingProperties calledNumber = new RedirectSettingProperties("calledNumber", 1);
		public static readonly RedirectSettingProperties destinationType = new RedirectSettingProperties("destinationType", 2);
		public static readonly RedirectSettingProperties destination = new RedirectSettingProperties("destination", 3);
		public static readonly RedirectSettingProperties timeout = new RedirectSettingProperties("timeout", 4);
		public static readonly RedirectSettingProperties isEnabled = new RedirectSettingProperties("isEnabled", 5);

		/// <summary>
		/// The name given here is the one the base class keeps and returns from name().
		/// </summary>
		private RedirectSettingProperties(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
