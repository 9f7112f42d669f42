using System;
using System.Text.RegularExpressions;
using Brabevex.Context;

namespace Brabevex.Primitive
{
	/// <summary>
	/// The base of every value type: holds one value within the lengths of its compl and the
	/// thread context that its errors are raised on.
	/// </summary>
	[Serializable]
	public abstract class BrabevexValueType
	{
		/// <summary>
		/// How a compl is used; the base applies the same length rule for all three.
		/// </summary>
		public enum COMPL_TYPE
		{
			complGetSet,
			complFormat,
			complGetSetFormat
		}

		protected object brabevexObj;
		protected string brabevexCompl = "";
		private BrabevexThreadContext thread;

		public BrabevexValueType(string compl, bool prepareUse, BrabevexThreadContext thread)
		{
			this.thread = thread;
			if (prepareUse)
			{
				Prepare(compl, COMPL_TYPE.complGetSetFormat);
			}
		}
		public BrabevexThreadContext Thread
		{
			get
			{
				return thread;
			}
		}
		/// <summary>
		/// The lengths that compl allows, as min-max pairs: "" any length, "F,n" exactly n, "V,n"
		/// up to n and "V,(a-b,c-d)" from a to b or from c to d; null for any other form.
		/// </summary>
		private static int[] Lengths(string compl)
		{
			if (compl.Length == 0)
			{
				return new int[] { 0, int.MaxValue };
			}
			Match m = Regex.Match(compl, @"^([FV]),(\d+)$");
			if (m.Success)
			{
				int n = Convert.ToInt32(m.Groups[2].Value);
				return new int[] { m.Groups[1].Value == "F" ? n : 0, n };
			}
			if (!Regex.IsMatch(compl, @"^V,\(\d+-\d+(,\d+-\d+)*\)$"))
			{
				return null;
			}
			MatchCollection numbers = Regex.Matches(compl, @"\d+");
			int[] lengths = new int[numbers.Count];
			for (int i = 0; i < numbers.Count; i++)
			{
				lengths[i] = Convert.ToInt32(numbers[i].Value);
			}
			return lengths;
		}
		protected void ValidateCompl(string compl, COMPL_TYPE complType)
		{
			if (Lengths(compl) == null)
			{
				Thread.Exception.Raise("Brabevex.General", 2, "compl=" + compl);
				throw new BrabevexInvalidFormatException(Thread);
			}
		}
		protected void Prepare(string compl, COMPL_TYPE complType)
		{
			ValidateCompl(compl, complType);
			brabevexCompl = compl;
		}
		/// <summary>
		/// The rule of the type itself, beside the lengths of the compl; any text fits here.
		/// </summary>
		protected virtual bool Fits(string value)
		{
			return true;
		}
		/// <summary>
		/// Stores value when its length fits brabevexCompl and it fits the type; otherwise the
		/// error is raised, BrabevexInvalidFormatException is thrown and the value held stays.
		/// </summary>
		public void Load(string value)
		{
			int[] lengths = Lengths(brabevexCompl);
			for (int i = 0; i < lengths.Length; i += 2)
			{
				if (value.Length >= lengths[i] && value.Length <= lengths[i + 1] && Fits(value))
				{
					brabevexObj = value;
					return;
				}
			}
			Thread.Exception.Raise("Brabevex.General", 1, value);
			throw new BrabevexInvalidFormatException(Thread);
		}
		/// <summary>
		/// Loads keyValue when it fits and answers whether it did; one that does not fit answers
		/// false, with the error raised.
		/// </summary>
		public virtual bool Exists(Object keyValue)
		{
			try
			{
				Load(Convert.ToString(keyValue));
			}
			catch (BrabevexInvalidFormatException)
			{
				return false;
			}
			return true;
		}
		public virtual string PsFormat()
		{
			return Convert.ToString(brabevexObj);
		}
		public virtual string LoadByEKey(string eK)
		{
			Load(eK);
			return eK;
		}
		public virtual string EKey
		{
			get
			{
				return Convert.ToString(brabevexObj);
			}
		}
		public virtual int Compare(Object vl1, Object vl2)
		{
			return Math.Sign(String.CompareOrdinal(Convert.ToString(vl1), Convert.ToString(vl2)));
		}
	}
}
