/*
 * Use-case handler that takes two inputs and returns a result carrying response values.
 */
namespace Bralavia.Core.Interfaces.UseCase
{
    public interface IInteractorMultipleRequestExpectResponseHandler<in TRequest1, in TRequest2, out TResponse>
    {
        IRequestResultExpectResponse<TResponse> Handle(TRequest1 data1, TRequest2 data2);
    }
}
