/*
 * Lets Json.NET read and write IRequestResult<TDto> through the concrete RequestResult<TDto>
 * class, because an interface type can't be created as an object.
 */
using Newtonsoft.Json;
using System;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Converters
{
    public class RequestResultConverter<TDto> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only the exact interface type matches, so the nested call for RequestResult<TDto>
            // isn't routed back to this converter.
            return (objectType == typeof(IRequestResult<TDto>));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer?.Deserialize(reader,typeof(RequestResult<TDto>));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer?.Serialize(writer,value,typeof(RequestResult<TDto>));
        }
    }
}
