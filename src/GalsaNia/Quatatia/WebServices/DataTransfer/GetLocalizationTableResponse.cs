/*
 * Response of the localization part call, with the checksum fields and a table held in an
 * AnnoyingIosHashtable under the alias DataTable.
 */
using DataTable = GalsaNia.Quatatia.Services.AnnoyingIosHashtable;
using GalsaNia.Quatatia.Modules.Cache;
using Newtonsoft.Json;


namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class GetLocalizationTableResponse : ICacheResponse
	{
		
		public GetLocalizationTableResponse ()
		{
		}
		
		/// <summary>
		/// Read from the JSON name checksum_matches.
		/// </summary>
		[JsonProperty("checksum_matches")]
		public bool ChecksumMatches { get; set; }
		public string Checksum { get; set; }
		public DataTable Loca { get; set; }
	}
}
