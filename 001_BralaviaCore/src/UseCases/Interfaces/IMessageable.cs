/*
 * Collects messages as plain text, as code with text, or as a ready IMessageError, and reports
 * through HasErrors.
 */
using System.Collections.Generic;

namespace Bralavia.Core.UseCases.Interfaces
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
