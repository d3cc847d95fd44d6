/*
 * Abstract base for builders that collect messages and then produce a T.
 */
using Bralavia.Core.Interfaces.UseCase;

namespace Bralavia.Core.Builders.UseCase
{
  public abstract class BaseBuilder<T> : Messenger, IBaseBuilder<T>
  {
    protected BaseBuilder()
    {
    }

    public abstract T Create();
  }
}
