/*
 * Response of getGamePrototypes, read with Json.NET. It holds the checksum state plus one template
 * list for each kind of park object, and it implements ICacheResponse.
 */
using System;
using System.Collections.Generic;
using GalsaNia.Quatatia.ValueObjects;
using Newtonsoft.Json;
using GalsaNia.Quatatia.Modules.Cache;

namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	[System.Serializable]
	[JsonObject]
	public class GetGamePrototypesResponse : ICacheResponse
	{
		
		public GetGamePrototypesResponse ()
		{
		}
		
		/// <summary>
		/// Bound to the JSON name checksum_matches. Checksum and the template lists use Json.NET's
		/// default matching by property name.
		/// </summary>
		[JsonProperty("checksum_matches")]
		public bool ChecksumMatches { get; set; }
		public string Checksum { get; set; }
		
		
		public List<VOBuildingTemplate> buildings { get; set; }
		public List<VOAttachementTemplate> attachments { get; set; }
		public List<VOAnimalsTemplate> animals { get; set; }
		public List<VOEnclosureTemplate> enclosures { get; set; }
		public List<VOEnclosureObjectTemplate> enclosureObjects { get; set; }
		public List<VONpcTemplate> Npcs { get; set; }
		public List<VODecorationTemplate> decorations { get; set; }
	}
}
