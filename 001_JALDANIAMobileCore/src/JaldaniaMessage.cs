/*
 * Defines XML-serializable messages: a plain message with date, sender, recipient and body, and a
 * system message that adds a command and a data string.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Linq;

namespace JALDANIA.Mobile.Core
{
	[XmlRoot (ElementName = "Message", Namespace = "jaldania:message")]
	public class JaldaniaMessage
	{
		[XmlElement (ElementName = "date")]
		public DateTime Date;

		[XmlElement (ElementName = "from")]
		public string From;

		[XmlElement (ElementName = "to")]
		public string To;

		[XmlElement (ElementName = "body")]
		public string Body;
	}

	/// <summary>
	/// Uses the same root element name as the plain message and differs only in its XML namespace.
	/// </summary>
	[XmlRoot (ElementName = "Message", Namespace = "jaldania:sysmessage")]
	public class SystemMessage : JaldaniaMessage
	{
		[XmlElement (ElementName = "cmd")]
		public SystemMessageCmd Cmd;
		
		[XmlElement (ElementName = "data")]
		public string Data;
	}
}
