/*
 * Json.NET converter for IMessage: reading loads the whole object, picks MessageError when a
 * "code" property is present with a non-null value and Message otherwise, then fills that
 * instance; writing serializes by the value's runtime type.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Bralavia.Core.Entities;
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Converters.UseCase
{
    /// <summary>
    /// Lets Json.NET read and write IMessage: a message with a code is read as MessageError, any
    /// other as Message.
    /// </summary>
    public class MessageConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IMessage);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var item = JObject.Load(reader);
            // The name match ignores case, so "code", "Code" and "CODE" all count; for example,
            // {"code":null,"text":"x"} still becomes a Message because a null token counts as
            // absent.
            var code = item.GetValue(nameof(MessageError.Code), StringComparison.OrdinalIgnoreCase);
            IMessage message = code != null && code.Type != JTokenType.Null ? new MessageError() : new Message();

            serializer.Populate(item.CreateReader(), message);

            return message;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // CanConvert matches only the exact IMessage type, so serializing with the concrete
            // runtime type does not come back into this converter.
            serializer?.Serialize(writer, value, value.GetType());
        }
    }
}
