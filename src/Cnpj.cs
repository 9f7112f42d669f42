/*
 * Pins Cnp to a single compl. The base constructor is told not to prepare, so this Prepare alone
 * applies. The caller's compl is only checked by ValidateCompl, and "F,14" with complFormat always
 * goes to Cnp's Prepare.
 */
using System;
using Brabevex.Context;
using Brabevex.Primitive;

namespace Brabevex.Br
{
	/// <summary>
	/// Summary description for Cnpj
	/// </summary>
	[Serializable]
	public class Cnpj : Cnp
	{
		public Cnpj(BrabevexThreadContext thread)
			: this("",true,thread)
		{
		}
        public Cnpj(string compl, bool prepareUse, BrabevexThreadContext thread)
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
			base.Prepare("F,14", BrabevexValueType.COMPL_TYPE.complFormat);
		}
	}
}
