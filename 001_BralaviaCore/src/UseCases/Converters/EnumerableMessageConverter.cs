/*
 * Lets Json.NET read and write a property declared as IEnumerable<IMessage> by treating it as a
 * List<IMessage>. Each element then goes through whatever IMessage converter the serializer holds,
 * such as MessageConverter in WebRequestResultBuilder.
 */
using Newtonsoft.Json    ;
using System;
using System.Collections.Generic;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Converters
{
    public class EnumerableMessageConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only the exact interface type matches, so the inner call for List<IMessage> doesn't
            // come back to this converter.
            return (objectType == typeof(IEnumerable<IMessage>));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer?.Deserialize(reader,typeof(List<IMessage>));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer?.Serialize(writer,value, typeof(List<IMessage>));
        }
    }
}
