/*
 * Game constants arrive as a dictionary from a name to an object array, and GameContantEntry wraps
 * one pair of values.
 */
using System.Collections.Generic;

namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class GameContantEntry {
		/// <summary>
		/// Needs at least two parameters or the indexing throws; any parameters after the second
		/// are ignored.
		/// </summary>
		public GameContantEntry (params object[] parameters)
		{
			First = parameters [0];
			Second = parameters [1];
		}
		
		public object First { get; set; }
		public object Second { get; set; }
	}
	
	public class GetGameConstantsTableResponse : Dictionary<string, object[]>
	{
		
		public GetGameConstantsTableResponse ()
		{
		}
		
		
	}
}
