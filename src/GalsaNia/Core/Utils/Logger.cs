/*
 * Logs to Unity's console with a level tag, logs the time elapsed since the last reset, and builds
 * random alphanumeric strings.
 */
using System;
using System.Linq;

namespace GalsaNia.Core.Utils
{
	public enum LogLevel
	{
		Debug,
		Default
	}

	public static class Logger
	{
		private static DateTime resetTime = DateTime.Now;

		public static void Log(string text, LogLevel level = LogLevel.Default)
		{
			UnityEngine.Debug.Log("[" + level + "] " + text);
		}

		public static void ResetTime()
		{
			resetTime = DateTime.Now;
		}

		public static void TimeLog(string text)
		{
			// Measured from the last ResetTime, or from type initialization if it was never
			// called; a reset 250 ms earlier logs "text: 250 ms".
			Log(text + ": " + (DateTime.Now - resetTime).TotalMilliseconds + " ms", LogLevel.Debug);
		}
	}

	public static class StringUtils
	{
		private const string Characters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		private static readonly Random random = new Random();

		public static string GetRandomString(int length)
		{
			// Each character is drawn from the 62 letters and digits; a length of zero gives an
			// empty string.
			return new string(Enumerable.Range(0, length).Select(i => Characters[random.Next(Characters.Length)]).ToArray());
		}
	}
}
