using System;
using System.Text.RegularExpressions;
using Brabevex.Context;

namespace Brabevex.Primitive
{
	/// <summary>
	/// Any text within the lengths of its compl, and the text helpers of the value types.
	/// </summary>
	[Serializable]
	public class BrabevexString : BrabevexValueType
	{
		public BrabevexString(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, prepareUse, thread)
		{
		}
		/// <summary>
		/// length characters of str from the zero-based start.
		/// </summary>
		public static string Mid(string str, int start, int length)
		{
			return str.Substring(start, length);
		}
		public static int Len(string str)
		{
			return str.Length;
		}
		/// <summary>
		/// The digits of str, for example "032024" for "03/2024".
		/// </summary>
		public static string GetNumber(string str)
		{
			return Regex.Replace(str, "[^0-9]", "");
		}
		/// <summary>
		/// Pads str with fill to length, on the left when left is true; for example "5" becomes
		/// "05".
		/// </summary>
		public static string FillStr(string str, int length, char fill, bool left)
		{
			return left ? str.PadLeft(length, fill) : str.PadRight(length, fill);
		}
	}
}
