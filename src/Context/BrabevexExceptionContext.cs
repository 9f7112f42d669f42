using System;

namespace Brabevex.Context
{
	/// <summary>
	/// Records the error last raised on a thread context, so the caller can read it after a call
	/// has answered false or thrown.
	/// </summary>
	[Serializable]
	public class BrabevexExceptionContext
	{
		private string source = "";
		private int number;
		private string detail = "";

		public string Source
		{
			get
			{
				return source;
			}
		}
		public int Number
		{
			get
			{
				return number;
			}
		}
		public string Detail
		{
			get
			{
				return detail;
			}
		}
		/// <summary>
		/// The error as one message, for example "BrabevexCmBr 1: 52998224726".
		/// </summary>
		public string Message
		{
			get
			{
				return source + " " + number + ": " + detail;
			}
		}
		public void Raise(string source, int number, string detail)
		{
			this.source = source;
			this.number = number;
			this.detail = detail;
		}
	}
}
