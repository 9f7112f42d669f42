using System;
using System.Text.RegularExpressions;
using Brabevex.Context;

namespace Brabevex.Primitive
{
	/// <summary>
	/// A month held as YYYYMM: six digits with the month from 01 to 12.
	/// </summary>
	[Serializable]
	public class BrabevexYearMonth : BrabevexValueType
	{
		public BrabevexYearMonth(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, prepareUse, thread)
		{
		}
		protected override bool Fits(string value)
		{
			return Regex.IsMatch(value, "^[0-9]{4}(0[1-9]|1[0-2])$");
		}
	}
}
