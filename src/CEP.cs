/*
 * Holds a digit-string value. The constructors run Prepare only when prepareUse is set; an empty
 * compl then falls back to "F,8". PsFormat prints the value through a 00000-000 integer mask.
 */
using System;
using Brabevex.Context;
using Brabevex.Primitive;

namespace Brabevex.Br
{
	/// <summary>
	/// Summary description for CEP
	/// </summary>
	[Serializable]
	public class CEP : BrabevexDigitStr
	{
		public CEP(BrabevexThreadContext thread)
			: this("",true,thread)
		{
		}
		public CEP(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, false, thread)
		{
			if (prepareUse)
			{
                Prepare(compl, BrabevexValueType.COMPL_TYPE.complGetSet);
			}
		}
        /// <summary>
        /// The caller's complType is replaced by complFormat whatever it was.
        /// </summary>
        protected new void Prepare(string compl, BrabevexValueType.COMPL_TYPE complType)
		{
			if (compl.Length == 0)
			{
				compl="F,8";
			}
			base.Prepare(compl,BrabevexValueType.COMPL_TYPE.complFormat);
		}
        public override string PsFormat()
        {
            if (brabevexObj == null)
            {
                return "";
            }
            // Example: a stored 12345678 prints as 12345-678, and a null value prints as an empty
            // string.
            return System.Convert.ToInt32(brabevexObj).ToString("00000-000");
		}
	}
}
