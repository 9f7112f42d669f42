using System;

namespace Brabevex.Context
{
	/// <summary>
	/// The context that a caller makes and hands to every value type; errors are raised on its
	/// Exception.
	/// </summary>
	[Serializable]
	public class BrabevexThreadContext
	{
		private BrabevexExceptionContext exception = new BrabevexExceptionContext();

		public BrabevexExceptionContext Exception
		{
			get
			{
				return exception;
			}
		}
	}
}
