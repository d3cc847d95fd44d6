/*
 * Builds a typed request result around a pending JSON text task set through AddJsonRequestResult;
 * Create is redeclared with new to return the typed result.
 */
using System.Threading.Tasks;
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Interfaces.UseCase
{
    public interface IWebRequestResultBuilder<TDto> : IBaseBuilder<IRequestResultExpectResponse<TDto>>
    {
        Task<string> JsonRequestResult { get; }
        void AddJsonRequestResult(Task<string> value);
        new IRequestResultExpectResponse<TDto> Create();
    }
}
