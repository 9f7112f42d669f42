using System;
using Brabevex.Context;

namespace Brabevex.Primitive
{
	/// <summary>
	/// Thrown when a value or a compl does not fit; its message tells the error last raised on the
	/// thread context.
	/// </summary>
	[Serializable]
	public class BrabevexInvalidFormatException : Exception
	{
		public BrabevexInvalidFormatException(BrabevexThreadContext thread)
			: base(thread.Exception.Message)
		{
		}
	}
}
