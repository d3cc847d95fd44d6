/*
 * Handlers take one or two requests and return an IRequestResult, typed when a response type is
 * given; in and out make each shape variant.
 */
namespace Bralavia.Core.UseCases.Interfaces
{
    public interface IInteractorRequestHandler<in TRequest>
    {
        IRequestResult Handle(TRequest data);
    }

    public interface IInteractorRequestHandler<in TRequest, out TResponse>
    {
        IRequestResult<TResponse> Handle(TRequest data);
    }

    public interface IInteractorRequestHandler<in TRequest1, in TRequest2, out TResponse>
    {
        IRequestResult<TResponse> Handle(TRequest1 data1, TRequest2 data2);
    }
}
