/*
 * Collects plain and error messages for a builder. HasErrors reports whether any collected message
 * is an error, and the result builders turn that into their success flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Core.Entities;
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Builders.UseCase
{
  public class Messenger : IMessageable
  {
    public IList<IMessage> Messages { get; internal set; }

    public Messenger()
    {
      Messages = new List<IMessage>();
    }

    public void AddMessage(string message)
    {
      // Whitespace-only text is rejected too, with ArgumentNullException.
      if (string.IsNullOrWhiteSpace(message))
        throw new ArgumentNullException(nameof(message));

      AddMessage(new Entities.Message
      {
        Value = message
      });
    }

    public void AddMessageError(string code, string message)
    {
      if (string.IsNullOrWhiteSpace(code))
        throw new ArgumentNullException(nameof(code));

      if (string.IsNullOrWhiteSpace(message))
        throw new ArgumentNullException(nameof(message));

      AddMessage(new MessageError
      {
        Code = code,
        Value = message
      });
    }

    public void AddMessageError(IMessageError message)
    {
      AddMessage(message);
    }

    private void AddMessage(IMessage message)
    {
      // Derived builders can set Messages to null, as RequestResultDtoBuilder.Create does, so the
      // list is recreated on the next add.
      if (Messages == null)
      {
        Messages = new List<IMessage>();
      }

      Messages.Add(message);
    }

    public bool HasErrors()
    {
      bool hasErrors = false;

      if (Messages != null)
      {
        // ToList is needed because IList has no Exists method.
        hasErrors = Messages.ToList().Exists(x => x is IMessageError);
      }

      return hasErrors;
    }
  }
}
