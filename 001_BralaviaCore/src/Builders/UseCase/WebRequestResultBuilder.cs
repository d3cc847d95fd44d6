/*
 * Builds a typed request result from a pending JSON string task. With a task, the result, messages
 * included, is deserialized from the JSON. Without one, the result fails and carries the builder's
 * own messages.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using Bralavia.Core.Converters.UseCase;
using Bralavia.Core.Entities.UseCase;
using Bralavia.Core.Interfaces.UseCase;

namespace Bralavia.Core.Builders.UseCase
{
  public class WebRequestResultBuilder<TDto> : BaseBuilder<IRequestResultExpectResponse<TDto>>, IWebRequestResultBuilder<TDto>
  {
    public Task<string> JsonRequestResult { get; internal set; }

    public void AddJsonRequestResult(Task<string> value)
    {
      if (value == null)
      {
        // The error is recorded, but the null is still stored, so Create takes the failure branch.
        AddMessageError("1", "Json response is null");
      }

      JsonRequestResult = value;
    }

    public override IRequestResultExpectResponse<TDto> Create()
    {
      IRequestResultExpectResponse<TDto> result;

      if (JsonRequestResult != null)
      {
        result = SerializeResult();
      }
      else
      {
        result = new RequestResultDto<TDto>()
        {
          Success = false,
          Messages = Messages,
          Values = null
        };
      }

      return result;
    }

    private IRequestResultExpectResponse<TDto> SerializeResult()
    {
      var settings = new JsonSerializerSettings();
      settings.Converters.Add(new RequestResultConverter<TDto>());
      settings.Converters.Add(new EnumerableMessageConverter());
      settings.Converters.Add(new MessageConverter());

      // Result blocks until the task finishes. The converters let Json.NET build the
      // interface-typed result and its messages.
      return JsonConvert.DeserializeObject<IRequestResultExpectResponse<TDto>>(JsonRequestResult.Result, settings);
    }
  }
}
