/*
 * Json.NET converter for ReceivedXp. It reads a bare 0 or a JSON null as null and passes any other
 * token to JsonCreationConverter, whose Create returns an empty ReceivedXp to fill.
 */
using System;
using GalsaNia.Quatatia.Helper;
using GalsaNia.Quatatia.User;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalsaNia.Quatatia.WebServices.DataTransfer
{
	public class XpReceivedConverter : JsonCreationConverter<ReceivedXp>  {
		protected override ReceivedXp Create(Type objectType, JObject jObject)
		{
			return new ReceivedXp();
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// Integer tokens arrive boxed as long. Only the value 0 maps to null: 0 returns null,
			// while 5 falls through to the base reader.
			if(reader.TokenType == JsonToken.Integer && reader.Value is long)
			{
				if((long)reader.Value == 0)
				{
					return null;
				}
			}
			if(reader.TokenType == JsonToken.Null)
			{
				return null;
			}
			return base.ReadJson(reader, objectType, existingValue, serializer);
		}

	}
	
}
