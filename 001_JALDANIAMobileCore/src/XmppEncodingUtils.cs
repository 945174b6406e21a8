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

			// The escaped backslash is decoded last, so a backslash it gives never joins the
			// following text into another sequence.
			foreach (DictionaryEntry entry in mapping) {
				if ((entry.Key as string) != @"\5c")
					decodedString = decodedString.Replace ((entry.Key as string), (entry.Value as string));
			}
			decodedString = decodedString.Replace (@"\5c", @"\");

			return decodedString;
		}

		/// <summary>
		/// Escapes each character of the table above, so DecodeXmppEncodedString reads the value back.
		/// </summary>
		public static string EncodeXmppString (string value)
		{
			System.Text.StringBuilder encoded = new System.Text.StringBuilder ();
			foreach (char c in value) {
				string sequence = c.ToString ();
				foreach (DictionaryEntry entry in mapping) {
					if ((entry.Value as string) == sequence)
						sequence = entry.Key as string;
				}
				encoded.Append (sequence);
			}
			return encoded.ToString ();
		}

		public static string[] GetSplittedString (string value)
		{
			// A null separator splits on any whitespace, keeping empty entries between adjacent
			// whitespace.
			return value.Split (null);
		}
	}
}
