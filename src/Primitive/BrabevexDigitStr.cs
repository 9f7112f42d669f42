using System;
using System.Text.RegularExpressions;
using Brabevex.Context;

namespace Brabevex.Primitive
{
	/// <summary>
	/// A text of digits only, within the lengths of its compl.
	/// </summary>
	[Serializable]
	public class BrabevexDigitStr : BrabevexString
	{
		public BrabevexDigitStr(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, prepareUse, thread)
		{
		}
		protected override bool Fits(string value)
		{
			return Regex.IsMatch(value, "^[0-9]*$");
		}
	}
}
