/*
 * Use-case handler that takes one input and returns a result with values.
 */
namespace Bralavia.Core.Interfaces.UseCase
{
    public interface IInteractorRequestExpectResponseHandler<in TRequest, out TResponse>
    {
        IRequestResultExpectResponse<TResponse> Handle(TRequest data);
    }
}
