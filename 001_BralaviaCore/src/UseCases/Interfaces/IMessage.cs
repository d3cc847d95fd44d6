/*
 * IMessageError adds a code to the plain text Value.
 */
namespace Bralavia.Core.UseCases.Interfaces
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
