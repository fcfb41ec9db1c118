/*
 * Formats an exception as its short type name, a colon and its message.
 */
using System;

namespace GalsaNia.Core.Util
{
	public static class ExceptionExtensions
	{
		public static string GetFormatted(this Exception e)
		{
			return e.GetType().Name + ": " + e.Message;
		}
	}
}
