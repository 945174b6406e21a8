using System;
using System.Collections;

namespace JALDANIA.Mobile.Core
{
	public static class XmppEncodingUtils
	{
		/**
	 	* Escape table (XEP-0106) and their corresponding escape sequences.
	 	*
	 	* From http://xmpp.org/extensions/xep-0106.html
	 	*/
		static readonly Hashtable mapping = new Hashtable () {
			{ @"\20", @" " },
			{ @"\22", @"""" },
			{ @"\26", @"&" },
			{ @"\27", @"'" },
			{ @"\2f", @"/" },
			{ @"\3a", @":" },
			{ @"\3c", @"<" },
			{ @"\3e", @">" },
			{ @"\40", @"@" },
			{ @"\5c", @"\" }
		};

		public static string DecodeXmppEncodedString (string encodedString)
		{
			string decodedString = encodedString;

			// Hashtable order is unspecified, so replacements run in any order; a decoded
			// backslash may join following text into another sequence.
			foreach (DictionaryEntry entry in mapping) {
				decodedString = decodedString.Replace ((entry.Key as string), (entry.Value as string));
			}

			return decodedString;
		}

		public static string[] GetSplittedString (string value)
		{
			// A null separator splits on any whitespace, keeping empty entries between adjacent
			// whitespace.
			return value.Split (null);
		}
	}
}
