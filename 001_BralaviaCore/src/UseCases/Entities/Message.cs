/*
 * A message that holds only its text, in Value.
 */
using Bralavia.Core.Adapters.Interfaces;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Entities
{    
    public class Message : IMessage
    {
        public string Value { get; set; }
    }      
}
