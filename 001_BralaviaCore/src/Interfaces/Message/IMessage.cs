/*
 * A message is a text value; an error message adds a code to it.
 */
namespace Bralavia.Core.Interfaces.Message
{
    public interface IMessage
    {
        string Value { get; set; }
    }

    public interface IMessageError : IMessage
    {
        string Code { get; set; }
    }
}
