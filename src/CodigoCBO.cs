/*
 * Holds a string code whose compl falls back to "V,(4-4,6-6)" when an empty one is given. PsFormat
 * turns a null value into an empty string. A four-character numeric value goes through a 0000
 * integer mask, and a six-character value is split into four characters, a hyphen and two.
 */
using System;
using Brabevex.Context;
using Brabevex.Primitive;

namespace Brabevex.Br
{
	/// <summary>
	/// Summary description for CodigoCBO
	/// </summary>
	[Serializable]
	public class CodigoCBO : BrabevexString
	{
		public CodigoCBO(BrabevexThreadContext thread)
			: this("",true,thread)
		{
		}
		public CodigoCBO(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, false, thread)
		{
			if (prepareUse)
			{
                Prepare(compl, BrabevexValueType.COMPL_TYPE.complGetSet);
			}
		}
        protected void Prepare(string compl, BrabevexValueType.COMPL_TYPE complType)
		{
			if (compl.Length == 0)
			{
				compl="V,(4-4,6-6)";
			}
			base.Prepare(compl,BrabevexValueType.COMPL_TYPE.complFormat);
		}
        public override string PsFormat()
        {
            int Val=0;
            string strVal = System.Convert.ToString(brabevexObj);
            if (brabevexObj == null)
            {
                return "";
            }
            try
            {
                // The value is formatted here only when numeric; a 6-character code, numeric or not,
                // is split with "-".
                Val = System.Convert.ToInt32(brabevexObj);
                if (strVal.Length == 4)
                {
                    // The integer round trip keeps leading zeros, so "0123" still prints as 0123.
                    return Val.ToString("0000");
                }
                if (strVal.Length == 6)
                {
                    return strVal.Substring(0, 4) + "-" + strVal.Substring(4, 2);
                }
            }
            catch
            {
            }
            // This line is reached when the integer conversion throws. A six-character non-numeric
            // value is still split here. A non-numeric four-character value, or any other length,
            // comes back as stored.
            if (strVal.Length == 6)
            {
                return strVal.Substring(0, 4) + "-" + strVal.Substring(4, 2);
            }
            return strVal;
        }
	}
}
