/*
 * Response that pairs a localization hash with its value text.
 */
namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class GetLocalizationResponse
	{
		
		public GetLocalizationResponse ()
		{
		}
		
		public string hash {get;set;}
		public string value {get;set;}
	}
}
