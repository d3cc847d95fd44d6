/*
 * Turns the collected messages into a request result that succeeds exactly when no error message
 * was added.
 */
using Bralavia.Core.Entities.UseCase;
using Bralavia.Core.Interfaces.UseCase;

namespace Bralavia.Core.Builders.UseCase
{
  public class RequestResultBuilder : BaseBuilder<IRequestResult>, IRequestResultBuilder
  {
    public override IRequestResult Create()
    {
      var requestResult = new RequestResult();

      requestResult.Success = !HasErrors();
      requestResult.Messages = Messages;

      return requestResult;
    }
  }
}
