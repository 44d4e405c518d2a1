/*
 * Carries the key a keypad reports on click, with helpers to test whether it is all digits and
 * read it as an int.
 */
using System;
using System.Text.RegularExpressions;

namespace com.ralletro.sw.elmelin.app.UserControls {
	public class KeypadClickEventArgs : System.EventArgs {
		public string KeyValue { get; set; }
		public bool IsNumeric {
			get {
				return Regex.IsMatch(KeyValue, @"^\d+$");
			}
		}

		public int KeyValueNumeric {
			get {
				// Convert.ToInt32 throws on non-integer text, so check IsNumeric first.
				return Convert.ToInt32( KeyValue );
			}
		}

		public KeypadClickEventArgs() { }

		public KeypadClickEventArgs(string keyValue) {
			this.KeyValue = keyValue;
		}
	}
}
