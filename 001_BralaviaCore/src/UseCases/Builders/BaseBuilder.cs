/*
 * Base for builders that collect messages through Messenger and produce a T.
 */
using Bralavia.Core.UseCases.Interfaces;
using Bralavia.Core.UseCases.Services;

namespace Bralavia.Core.UseCases.Builders
{
    public abstract class BaseBuilder<T>: Messenger,IBaseBuilder<T>
    {
        public abstract T Create();
    }
}
