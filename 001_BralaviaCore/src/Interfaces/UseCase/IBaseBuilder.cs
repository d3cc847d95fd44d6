/*
 * Builders gather messages while building and then produce their result through Create.
 */
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Interfaces.UseCase
{
    public interface IBaseBuilder<out TDto> : IMessageable
    {
        TDto Create();
    }
}
