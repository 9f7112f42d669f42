/*
 * Narrows Cnp to one fixed compl. Because the base constructor gets false, only this Prepare runs.
 * It checks the caller's compl through ValidateCompl without using it, then always passes "F,11"
 * with complFormat to Cnp's Prepare.
 */
using System;
using Brabevex.Context;
using Brabevex.Primitive;

namespace Brabevex.Br
{
	/// <summary>
	/// Summary description for Cnpf
	/// </summary>
	[Serializable]
	public class Cnpf : Cnp
	{
		public Cnpf(BrabevexThreadContext thread)
			: this("",true,thread)
		{
		}
		public Cnpf(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, false, thread)
		{
			if (prepareUse)
			{
                Prepare(compl, BrabevexValueType.COMPL_TYPE.complGetSetFormat);
			}
		}
        protected new void Prepare(string compl, BrabevexValueType.COMPL_TYPE complType)
		{
			base.ValidateCompl(compl, complType);
			base.Prepare("F,11", BrabevexValueType.COMPL_TYPE.complFormat);
		}
	}
}
