/*
 * Narrows Cnp to one fixed compl. The base constructor gets false, so only this Prepare runs. It
 * sends the caller's compl to ValidateCompl for checking only, then always hands "F,12" with
 * complFormat to Cnp's Prepare.
 */
using System;
using Brabevex.Context;
using Brabevex.Primitive;

namespace Brabevex.Br
{
	/// <summary>
	/// Summary description for Cei
	/// </summary>
	[Serializable]
	public class Cei : Cnp
	{
		public Cei(BrabevexThreadContext thread)
			: this("",true,thread)
		{
		}
        public Cei(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, false, thread)
		{
			if (prepareUse)
			{
				this.Prepare(compl, BrabevexValueType.COMPL_TYPE.complGetSetFormat);
			}
		}
        protected new void Prepare(string compl, BrabevexValueType.COMPL_TYPE complType)
		{
			base.ValidateCompl(compl, complType);
			base.Prepare("F,12",BrabevexValueType.COMPL_TYPE.complFormat);
		}
	}
}
