/*
 * Holds a digit string of 11, 12 or 14 characters, and the length picks the check routine, the
 * display mask and the check-digit slice. Exists first sets brabevexCompl from the key's length,
 * then does the base lookup, then runs Validate. A failed check raises a message through
 * Thread.Exception and then throws, and Exists turns that into false. Subclasses hide Prepare to
 * pin a fixed compl.
 */
using System;
using Brabevex.Context;
using Brabevex.Primitive;

namespace Brabevex.Br
{
	/// <summary>
	/// Summary description for CNP
	/// </summary>
	[Serializable]
	public class Cnp : BrabevexDigitStr
	{
		public Cnp(BrabevexThreadContext thread)
			: this("", true, thread)
		{
		}
        /// <summary>
        /// The base constructor gets false, so only this class's Prepare runs, and only when
        /// prepareUse is set.
        /// </summary>
        public Cnp(string compl, bool prepareUse, BrabevexThreadContext thread)
			: base(compl, false, thread)
		{
			if (prepareUse)
			{
				this.Prepare(compl, BrabevexValueType.COMPL_TYPE.complGetSet);
			}
		}
		/// <summary>
		/// Returns the trailing check digits by length: the last two for 11 or 14 characters and
		/// the last one for 12. Any other length, including an empty or null value, gives null.
		/// </summary>
		public string Dv
		{
			get
			{
				string obj = System.Convert.ToString(brabevexObj);
				switch(obj.Length)
				{
					case 11:
						return obj.Substring(9, 2);
					case 12:
						return obj.Substring(11, 1);
                    case 14:
						return obj.Substring(12, 2);
					default:
						return null;
				}
			}
		}
        /// <summary>
        /// An empty compl becomes "V,14", and the compl always goes on as complFormat whatever
        /// complType was passed.
        /// </summary>
        protected void Prepare(string compl, BrabevexValueType.COMPL_TYPE complType)
		{
			if (compl.Length == 0)
			{
				compl="V,14";
			}
			base.Prepare(compl,BrabevexValueType.COMPL_TYPE.complFormat);
		}
		public override bool Exists(Object keyValue)
		{
            // Resetting the compl from the key's length lets one instance accept all three
            // lengths. Any other length raises "Brabevex.General" message 7 and returns false
            // without a lookup.
            switch (System.Convert.ToString(keyValue).Length)
			{
                case 11:
					brabevexCompl="F,11";
					break;
                case 12:
					brabevexCompl="F,12";
					break;
                case 14:
					brabevexCompl="F,14";
					break;
				default:
					Thread.Exception.Raise("Brabevex.General", 7, "Cnpf=11/Cei=12/Cnpj=14");
					return false;
			}
			if (!base.Exists(keyValue))
			{
				return false;
			}
			// Validate throws on a check-digit mismatch or on a non-digit character. The catch
			// turns either into false, even though the base lookup succeeded.
			try
			{
				Validate();
			}
			catch
			{
				return false;
			}
			return true;
		}
        public override string PsFormat()
        {
            string psTemp;
            string fSTR = System.Convert.ToString(brabevexObj);
            // Example: 11 characters 11122233344 print as 111.222.333-44, 12 characters print as
            // the first 11, a slash and the last one, and 14 characters print in a
            // NN.NNN.NNN/NNNN-NN shape. Other lengths come back unchanged.
            switch (fSTR.Length)
            {
                case 11: //Cnpf
                    psTemp = Mid(fSTR, 0, 3) + ".";
                    psTemp += Mid(fSTR, 3, 3) + ".";
                    psTemp += Mid(fSTR, 6, 3) + "-";
                    psTemp += Mid(fSTR, 9, 2);
                    return psTemp;
                case 12: //Cei
                    psTemp = Mid(fSTR, 0, 11) + "/";
                    psTemp += Mid(fSTR, 11, 1);
                    return psTemp;
                case 14: //Cnpj
                    psTemp = Mid(fSTR, 0, 2) + ".";
                    psTemp += Mid(fSTR, 2, 3) + ".";
                    psTemp += Mid(fSTR, 5, 3) + "/";
                    psTemp += Mid(fSTR, 8, 4) + "-";
                    psTemp += Mid(fSTR, 12, 2);
                    return psTemp;
                default:
                    return fSTR;
            }
		}
		private void Validate()
		{
            string obj = System.Convert.ToString(brabevexObj);
			// Lengths other than 11, 12 or 14 fall through the switch without any check.
			switch (BrabevexString.Len(obj))
			{
				case 11:
					ValidateCnpf(obj);
					break;
				case 12:
					ValidateCei(obj);
					break;
                case 14:
					ValidateCnpj(obj);
					break;
			}
		}
		private void ValidateCnpj(string obj)
		{
			int[] sTmpArr;
			int[] sWeights;
			int sTotalSum;
			string sTmpStr;
			int sTmpI;
			int sTmpDig1;
			int sTmpDig2;

            // Both mod-11 digits come from the first 12 digits. The first sum skips the leading
            // weight, so it uses 5,4,3,2,9,8,7,6,5,4,3,2. The second sum uses 6 through 2 and adds
            // the first digit times 2. A remainder of 0 or 1 gives 0, and any other remainder r
            // gives 11 - r.
            sWeights = new int[]{6,5,4,3,2,9,8,7,6,5,4,3,2};
			sTmpStr = Mid(obj, 0, 12);
			sTmpArr = new int[sTmpStr.Length];
			for (sTmpI=0; sTmpI <	(sTmpStr.Length); sTmpI++)
			{
				sTmpArr[sTmpI] = Convert.ToInt32(Mid(sTmpStr, sTmpI, 1));
			}
			sTotalSum = 0;
			for (sTmpI=0; sTmpI <	(sTmpArr.Length); sTmpI++)
			{
				sTotalSum = sTotalSum + (sTmpArr[sTmpI] * (sWeights[sTmpI + 1]));
			}
			if (sTotalSum % 11 == 0 || sTotalSum % 11 == 1)
			{
				sTmpDig1 = 0;
			}
			else
			{
				sTmpDig1 = 11 - sTotalSum % 11;
			}
			sTotalSum = 0;
			for (sTmpI=0; sTmpI <	(sTmpArr.Length); sTmpI++)
			{
				sTotalSum = sTotalSum + (sTmpArr[sTmpI] * (sWeights[sTmpI]));
			}
			sTotalSum = sTotalSum + (sTmpDig1 * 2);
			if (sTotalSum % 11 == 0 || sTotalSum % 11 == 1)
			{
				sTmpDig2 = 0;
			}
			else
			{
				sTmpDig2 = 11 - sTotalSum % 11;
			}
			sTmpStr = (System.Convert.ToString(sTmpDig1) + (System.Convert.ToString(sTmpDig2)));
			// Both computed digits are joined as text and compared with the stored last two. A
			// mismatch raises "BrabevexCmBr" message 1 and then throws.
			if (Mid(obj, 12, 2) != sTmpStr)
			{
				Thread.Exception.Raise("BrabevexCmBr", 1, obj);
                throw new BrabevexInvalidFormatException(Thread);
			}
		}
		private void ValidateCnpf(string obj)
		{
			int[] sTmpArr;
			int[] sWeights;
			int sTotalSum;
			string sTmpStr;
			string sStoredDig;
			int sTmpI;
			int sTmpDig1;
			int sTmpDig2;

            // The first digit weighs the 9 leading digits from 10 down to 2. That digit is then
            // appended, and all 10 are weighed from 11 down to 2. Example: 111444777 gives 162,
            // remainder 8, digit 3, then 204, remainder 6, digit 5, so the stored pair must be 35.
            sWeights = new int[]{11, 10, 9, 8, 7, 6, 5, 4, 3, 2};
			sTmpStr = Mid(obj, 0, 9);
			sStoredDig = Mid(obj, 9, 2);
			sTmpArr = new int[sTmpStr.Length];
			for (sTmpI=0; sTmpI <	(sTmpStr.Length); sTmpI++)
			{
				sTmpArr[sTmpI] = Convert.ToInt32(Mid(sTmpStr, sTmpI, 1));
			}
			sTotalSum = 0;
			for (sTmpI=0; sTmpI <	(sTmpArr.Length); sTmpI++)
			{
				sTotalSum = sTotalSum + (sTmpArr[sTmpI] * (sWeights[sTmpI + 1]));
			}
			if (sTotalSum % 11 == 0 || sTotalSum % 11 == 1)
			{
				sTmpDig1 = 0;
			}
			else
			{
				sTmpDig1 = 11 - sTotalSum % 11;
			}
			sTmpStr = (sTmpStr + (System.Convert.ToString(sTmpDig1)));
			sTmpArr = new int[sTmpStr.Length];
			for (sTmpI=0; sTmpI <	(sTmpArr.Length); sTmpI++)
			{
				sTmpArr[sTmpI] = Convert.ToInt32(Mid(sTmpStr, sTmpI, 1));
			}
			sTotalSum = 0;
			for (sTmpI=0; sTmpI <	(sTmpArr.Length); sTmpI++)
			{
				sTotalSum = sTotalSum + (sTmpArr[sTmpI] * (sWeights[sTmpI]));
			}
			if (sTotalSum % 11 == 0 || sTotalSum % 11 == 1)
			{
				sTmpDig2 = 0;
			}
			else
			{
				sTmpDig2 = 11 - sTotalSum % 11;
			}
            // The value d1*10+d2 loses a leading zero when d1 is 0, so it goes through FillStr
            // with width 2 and '0' before the string comparison.
            sTmpStr =  FillStr(System.Convert.ToString(sTmpDig1 * 10 + sTmpDig2), 2, '0', true);
			if (sStoredDig != sTmpStr)
			{
				Thread.Exception.Raise("BrabevexCmBr", 1, obj);
                throw new BrabevexInvalidFormatException(Thread);
			}
		}
		private void ValidateCei(string obj)
		{
			int[] sTmpArr;
			int[] sWeights;
			int sTotalSum;
			string sTmpStr;
			int sTmpI;
			int sTmpDig1;
			int sTmpDig2;
			int sDig;
            // The value is zero-padded to 12 digits, and its first 11 are weighed with
            // 7,4,1,8,5,2,9,6,3,7,4. The tens and units of the sum mod 100 give one check digit,
            // which is compared with the 12th character.
            sWeights = new int[]{7,4,1,8,5,2,9,6,3,7,4};
            sTmpStr = String.Format("{0:000000000000}", Convert.ToInt64(obj));
			sTmpArr = new int[sTmpStr.Length];
			for (sTmpI=0; sTmpI <=	(sTmpStr.Length-1); sTmpI++)
			{
				sTmpArr[sTmpI] =Convert.ToInt32(sTmpStr[sTmpI].ToString());
			}
			sTotalSum = 0;
			for (sTmpI=0; sTmpI <=	(sWeights.Length-1); sTmpI++)
			{
				sTotalSum = sTotalSum + (sTmpArr[sTmpI] * sWeights[sTmpI]);
			}
            // PadRight places a zero after a one-digit remainder, so remainder 7 is read as tens 7
            // and units 0, not as 0 and 7.
            sTmpDig1 = Convert.ToInt32(Convert.ToString(sTotalSum % 100).PadRight(2,'0').Substring(0, 1));
            sTmpDig2 = Convert.ToInt32(Convert.ToString(sTotalSum % 100).PadRight(2,'0').Substring(1, 1));
			// Example: remainder 47 gives 4+7=11, which is above 10, so the digit is 20-11=9. A
			// sum of 10 gives 0, and a sum of 0 gives 10, which the next step maps to 0.
			if (sTmpDig1 + sTmpDig2 <= 10)
			{
				sDig = 10 - (sTmpDig1 + sTmpDig2);
			}
			else
			{
				sDig = 20 - (sTmpDig1 + sTmpDig2);
			}
			if (sDig == 10)
			{
				sDig = 0;
			}
            if (sDig != Convert.ToInt32(sTmpStr.Substring(11, 1)))
			{
				Thread.Exception.Raise("BrabevexCmBr", 1, obj);
                throw new BrabevexInvalidFormatException(Thread);
			}
		}

	}
}
