/*
 * Json.NET converter that maps the interface IRequestResultExpectResponse<TDto> to the concrete
 * RequestResultDto<TDto>, so results declared by the interface can be deserialized. Each TDto
 * needs its own converter instance.
 */
using Newtonsoft.Json;
using System;
using Bralavia.Core.Entities.UseCase;
using Bralavia.Core.Interfaces.UseCase;

namespace Bralavia.Core.Converters.UseCase
{
    public class RequestResultConverter<TDto> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IRequestResultExpectResponse<TDto>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // With a null serializer, this returns null, and WriteJson writes nothing.
            return serializer?.Deserialize(reader, typeof(RequestResultDto<TDto>));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer?.Serialize(writer, value, typeof(RequestResultDto<TDto>));
        }


    }
}
