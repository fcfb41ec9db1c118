/*
 * A read-only Json.NET converter in which a subclass chooses the concrete object from the raw
 * JSON. That object is then filled from the same JSON.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalsaNia.Quatatia.Helper
{
	public abstract class JsonCreationConverter<T> : JsonConverter
	{
		protected abstract T Create(Type objectType, JObject jObject);

		public override bool CanConvert(Type objectType)
		{
			return typeof(T).IsAssignableFrom(objectType);
		}

		public override bool CanWrite
		{
			get { return false; }
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// Loading the whole object lets Create inspect any property before choosing; Populate
			// then reads a fresh reader over the same JSON.
			JObject jObject = JObject.Load(reader);
			T target = Create(objectType, jObject);
			serializer.Populate(jObject.CreateReader(), target);
			return target;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}
	}
}
