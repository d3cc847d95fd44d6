using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Interfaces.UseCase
{
    /// <summary>
    /// Builds a plain result from the messages gathered so far.
    /// </summary>
    public interface IRequestResultBuilder : IBaseBuilder<IRequestResult>, IMessageable
    {
    }
}
