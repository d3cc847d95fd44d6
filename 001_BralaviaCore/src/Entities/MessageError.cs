/*
 * Message with an added Code; validators fill in both to report errors.
 */
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Entities
{
    public class MessageError : Message, IMessageError
    {
        public string Code { get; set; }
    }
}
