/*
 * Plain-field snapshot of another park's state, filled from getForeignParkState: park id, visitor
 * totals and the count of visitors in each of five moods.
 */
using GalsaNia.Quatatia.ValueObjects;
using Newtonsoft.Json;
using GalsaNia.Quatatia.Payment;


namespace GalsaNia.Quatatia.WebServices
{
	public class GetForeignParkStateResponse
	{
		public int park_id;
		
		public int visitors_total;
		
		public int visitors_max;
		
		public int visitors_current;
		
		public int visitors_very_happy;
		
		public int visitors_happy;

		public int visitors_neutral;
		
		public int visitors_sad;
		
		public int visitors_angry;
	}
}
