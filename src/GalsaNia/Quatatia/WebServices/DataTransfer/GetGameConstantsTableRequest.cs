/*
 * Empty request type for the game constants table call; it has no fields.
 */
namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class GetGameConstantsTableRequest
	{
		
		public GetGameConstantsTableRequest ()
		{
		}
		
	}
}
