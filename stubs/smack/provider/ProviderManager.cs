// Stand-in for Smack's org.jivesoftware.smack.provider.ProviderManager and IQProvider (parsers for IQ child elements).
using System.Collections.Concurrent;

namespace org.jivesoftware.smack.provider
{
	public interface IQProvider
	{
		packet.IQ parseIQ(org.xmlpull.v1.XmlPullParser parser);
	}

	public class ProviderManager
	{
		private static readonly ProviderManager instance = new ProviderManager();
		private readonly ConcurrentDictionary<string, object> iqProviders = new ConcurrentDictionary<string, object>();

		public static ProviderManager getInstance() { return instance; }

		public virtual void addIQProvider(string elementName, string @namespace, object provider)
		{
			iqProviders[elementName + " " + @namespace] = provider;
		}

		/// <summary>
		/// This is not public, unlike Smack's getIQProvider, so only this assembly can look
		/// providers up.
		/// </summary>
		internal object getIQProvider(string elementName, string @namespace)
		{
			object provider;
			iqProviders.TryGetValue(elementName + " " + @namespace, out provider);
			return provider;
		}
	}
}
