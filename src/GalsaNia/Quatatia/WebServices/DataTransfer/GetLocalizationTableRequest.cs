/*
 * Empty request type for the localization table call.
 */
namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class GetLocalizationTableRequest
	{
		
		public GetLocalizationTableRequest ()
		{
		}
	}
}
