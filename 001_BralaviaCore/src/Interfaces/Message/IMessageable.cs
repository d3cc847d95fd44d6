/*
 * Collects plain messages and coded error messages in one Messages list, with HasErrors for
 * checking for errors.
 */
using System.Collections.Generic;

namespace Bralavia.Core.Interfaces.Message
{
    public interface IMessageable
    {
        IList<IMessage> Messages { get; }
        void AddMessage(string message);
        void AddMessageError(string code, string message);
        void AddMessageError(IMessageError message);
        bool HasErrors();
    }
}
