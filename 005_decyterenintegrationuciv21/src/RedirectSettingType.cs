using System;

namespace de.cyteren.integration.uci.v21
{
	////
	// * Redirect setting type restriction. It crosses to the UCP server as its name(); its constants are not known here.
	// 
	[Serializable]
	public sealed class RedirectSettingType : java.lang.Enum
	{
		private RedirectSettingType(string name, int ordinal) : base(name, ordinal)
		{
		}
	}
}
