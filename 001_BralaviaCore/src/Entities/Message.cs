/*
 * Plain message that carries only its text in Value.
 */
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Entities
{
    public class Message : IMessage
    {
        public string Value { get; set; }
    }
}
