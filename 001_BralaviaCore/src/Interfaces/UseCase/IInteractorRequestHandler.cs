/*
 * Use-case handler that takes one input and returns a result with no values.
 */
namespace Bralavia.Core.Interfaces.UseCase
{
    public interface IInteractorRequestHandler<in TRequest>
    {
        IRequestResult Handle(TRequest data);
    }
}
