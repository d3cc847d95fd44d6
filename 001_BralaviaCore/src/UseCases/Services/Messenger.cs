using System;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Services
{
    /// <summary>
    /// Holds the message for use by UseCase.
    /// </summary>
    public class Messenger : IMessageable
    {
        /// <summary>
        /// Derived builders may set this to null. AddMessage recreates the list, and HasErrors
        /// treats null as no errors.
        /// </summary>
        public IList<IMessage> Messages { get; internal set; }

        /// <summary>
        /// Create a new instance of a Messenger.
        /// </summary>
        public Messenger()
        {
            Messages = new List<IMessage>();
        }

        /// <summary>
        /// Add a new message to the collection of the messages.
        /// </summary>
        /// <param name="message"> The message to add.</param>        
        public void AddMessage(string message)
        {
            //always the message should be filled
            if (String.IsNullOrWhiteSpace(message)) { throw new ArgumentNullException("message"); }
            
            AddMessage(new Message { Value = message });
        }

        public void AddMessageError(string code, string message)
        {
            //always the message should be filled
            //code must be filled
            if (String.IsNullOrWhiteSpace(code)) { throw new ArgumentNullException("code"); }
            if (String.IsNullOrWhiteSpace(message)) { throw new ArgumentNullException("message"); }

            AddMessage(new MessageError { Code = code, Value = message });
        }

        public void AddMessageError(IMessageError message)
        {
            // Added as given, with no checks on code or text.
            Messages.Add(message);
        }

        /// <summary>
        /// Checks if we have a message in the list or we should create a new list and add the corresponded message.
        /// </summary>
        /// <param name="message"> The message to add.</param>        
        private void AddMessage(IMessage message)
        {
            if (Messages == null)
            {
                Messages = new List<IMessage>();
            }

            Messages.Add(message);
        }

        /// <summary>
        /// Validate if we have errors into the collection of messages.
        /// </summary>
        /// <returns>True(exist an error) or False(doesnt't exist a error)</returns>       
        public bool HasErrors()
        {
            var hasErrors = false;
            if(Messages != null)
            {
                // An error is decided by type alone: any IMessageError present, whatever its code.
                hasErrors = Messages.ToList().Exists(x => x is IMessageError);
            }

            return hasErrors;
        }
    }
}
