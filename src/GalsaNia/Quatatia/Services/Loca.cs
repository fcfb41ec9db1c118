/*
 * Merges localization parts into one table, and lookups fall back to the key.
 */
using System.Collections;

namespace GalsaNia.Quatatia.Services
{
	public class AnnoyingIosHashtable : Hashtable
	{
	}

	public static class Loca
	{
		private static readonly AnnoyingIosHashtable table = new AnnoyingIosHashtable();

		public static void Add(AnnoyingIosHashtable part)
		{
			foreach (DictionaryEntry entry in part) {
				// A later part overwrites an earlier value for the same key.
				table[entry.Key] = entry.Value;
			}
		}

		public static string Get(string key)
		{
			// A missing key returns the key itself; a stored value that is not a string makes the
			// cast throw.
			return table.ContainsKey(key) ? (string)table[key] : key;
		}
	}
}
