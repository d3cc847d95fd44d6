/*
 * A message that adds a Code; Messenger.HasErrors counts it as an error.
 */
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Entities
{
    public class MessageError : Message, IMessageError
    {
        public string Code { get; set; }
    }
}
