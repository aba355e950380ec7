// Stand-in for org.xmlpull.v1.XmlPullParser (pull events over System.Xml.XmlReader).
using System.Text;
using System.Xml;

namespace org.xmlpull.v1
{
	public class XmlPullParser
	{
		private readonly XmlReader reader;
		private int eventType;
		private string name;
		// An empty element is one XmlReader node but two pull events; this holds back the END_TAG.
		private bool emptyElementOpen;

		/// <summary>Starts on the START_TAG of the reader's first element.</summary>
		public XmlPullParser(XmlReader reader)
		{
			this.reader = reader;
			reader.MoveToContent();
			name = reader.LocalName;
			emptyElementOpen = reader.IsEmptyElement;
			eventType = __Fields.START_TAG;
		}

		public virtual int next()
		{
			if (emptyElementOpen)
			{
				emptyElementOpen = false;
				return eventType = __Fields.END_TAG;
			}
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
						name = reader.LocalName;
						emptyElementOpen = reader.IsEmptyElement;
						return eventType = __Fields.START_TAG;
					case XmlNodeType.EndElement:
						name = reader.LocalName;
						return eventType = __Fields.END_TAG;
					case XmlNodeType.Text:
					case XmlNodeType.CDATA:
					case XmlNodeType.Whitespace:
					case XmlNodeType.SignificantWhitespace:
						return eventType = __Fields.TEXT;
				}
			}
			return eventType = __Fields.END_DOCUMENT;
		}

		public virtual string getName() { return eventType == __Fields.START_TAG || eventType == __Fields.END_TAG ? name : null; }

		public virtual string getText() { return eventType == __Fields.TEXT ? reader.Value : null; }

		/// <summary>Called on a START_TAG: returns the element's text and stops on its END_TAG.</summary>
		public virtual string nextText()
		{
			StringBuilder text = new StringBuilder();
			while (next() == __Fields.TEXT)
			{
				text.Append(getText());
			}
			return text.ToString();
		}

		public static class __Fields
		{
			public const int END_DOCUMENT = 1;
			public const int START_TAG = 2;
			public const int END_TAG = 3;
			public const int TEXT = 4;
		}
	}
}
