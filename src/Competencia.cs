/*
 * Keeps six digits with the four-digit part first, while the external key and the display put the
 * two-digit part first. LoadByEKey rearranges a key into stored order before Load. EKey and
 * PsFormat rearrange it back. Compare rearranges both operands, so values order by the four-digit
 * part and then the two-digit part.
 */
using System;
using Brabevex.Context;
using Brabevex.Primitive;

namespace Brabevex.Br
{
	/// <summary>
	/// Summary description for Competencia
	/// </summary>
	[Serializable]
    public class Competencia : BrabevexYearMonth
	{
        public Competencia(BrabevexThreadContext thread)
			: this("",true,thread)
		{
		}
        public Competencia(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, false, thread)
		{
			if (prepareUse)
			{
                Prepare(compl, BrabevexValueType.COMPL_TYPE.complGetSetFormat);
			}
		}
        /// <summary>
        /// Unlike the sibling types, this Prepare validates and applies the caller's own compl,
        /// always as complGetSetFormat.
        /// </summary>
        protected new void Prepare(string compl, BrabevexValueType.COMPL_TYPE complType)
		{
			base.ValidateCompl(compl, BrabevexValueType.COMPL_TYPE.complGetSetFormat);
			base.Prepare(compl,BrabevexValueType.COMPL_TYPE.complGetSetFormat);
		}
        public override string LoadByEKey(string eK)
        {
            string strTmp;
            try
            {
                // GetNumber's result is left-padded to six and its parts swapped, so "032024"
                // becomes "202403". If any step throws, the key is loaded unchanged.
                strTmp = BrabevexString.GetNumber(eK).PadLeft(6, '0');
                strTmp = BrabevexString.Mid(strTmp, 2, 4) + BrabevexString.Mid(strTmp, 0, 2);
            }
            catch
            {
                strTmp = eK;
            }
            Load(strTmp);
            // Returns the key it was given, not the rearranged text that was loaded.
            return eK;
        }
		public override string PsFormat()
		{
			if (brabevexObj == null)
			{
                return "";
            }
            string strTmp = System.Convert.ToString(brabevexObj);
            // Example: a stored 202403 prints as 03-2024.
            return BrabevexString.Mid(strTmp, 4, 2) + "-" + BrabevexString.Mid(strTmp, 0, 4);
		}
		public override string EKey
		{
			get
			{
                if (brabevexObj == null)
                {
                    return "";
                }
                string strTmp = System.Convert.ToString(brabevexObj);
                // The same stored 202403 yields the key 032024, which LoadByEKey turns back into
                // 202403.
                return BrabevexString.Mid(strTmp, 4, 2) + BrabevexString.Mid(strTmp, 0, 4);
            }
		}

        /// <summary>
        /// Both operands take the LoadByEKey rearrangement, so they are read in key order. Example:
        /// 122023 and 012024 become 202312 and 202401, and the result is -1.
        /// </summary>
        public override int Compare(Object vl1, Object vl2)
        {
            string c1 = BrabevexString.GetNumber(Convert.ToString(vl1)).PadLeft(6, '0');
            c1 = BrabevexString.Mid(c1, 2, 4) + BrabevexString.Mid(c1, 0, 2);
            string c2 = BrabevexString.GetNumber(Convert.ToString(vl2)).PadLeft(6, '0');
            c2 = BrabevexString.Mid(c2, 2, 4) + BrabevexString.Mid(c2, 0, 2);
            if (Convert.ToInt32(c1) == Convert.ToInt32(c2))
                return 0;
            if (Convert.ToInt32(c1) < Convert.ToInt32(c2))
                return -1;
            return 1;
        }
	}
}
