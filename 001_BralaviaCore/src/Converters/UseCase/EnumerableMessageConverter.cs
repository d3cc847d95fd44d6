/*
 * Json.NET converter that lets a property declared as IEnumerable<IMessage> be read and written
 * through a concrete List<IMessage>. Only that exact declared type matches, so a property typed
 * List<IMessage> is not handled here.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Converters.UseCase
{
    public class EnumerableMessageConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IEnumerable<IMessage>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // With a null serializer, nothing is read and null is returned.
            return serializer?.Deserialize(reader, typeof(List<IMessage>));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer?.Serialize(writer, value, typeof(List<IMessage>));
        }
    }
}
