/*
 * Request that carries a single localization hash.
 */
namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class GetLocalizationRequest
	{
		
		public GetLocalizationRequest ()
		{
		}
		
		public string hash {get;set;}
	}
}
