/*
 * A messageable builder whose Create produces a TDto; out makes it covariant.
 */
namespace Bralavia.Core.UseCases.Interfaces
{
    public interface IBaseBuilder<out TDto> : IMessageable
    {
        TDto Create();
    }
}
