/*
 * Turns the JSON text produced by a task into an IRequestResult<TDto>, using converters that map
 * the interface types in the JSON to concrete classes. Without a task, Create returns a failed
 * result carrying the builder's messages.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using Bralavia.Core.UseCases.Converters;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Builders
{
    /// <summary>
    /// Builder for IRequestResult<TDto>.
    /// TDto is the type of value handled by the class.
    /// </summary>
    /// <typeparam name="TDto"></typeparam>
    public class WebRequestResultBuilder<TDto>: BaseBuilder<IRequestResult<TDto>>, IWebRequestResultBuilder<TDto>
    {
        public Task<string> JsonRequestResult { get; internal set; }

        public void AddJsonRequestResult(Task<string> value)
        {
            // A null task is still stored as null and recorded as error "1", so Create takes the
            // failure branch.
            if (value == null)
            {
                AddMessageError("1", "Json response is null");
            }

            JsonRequestResult = value;
        }

        public override  IRequestResult<TDto> Create()
        {
            IRequestResult<TDto> requestResult;

            if (JsonRequestResult != null)
            {
                // Messages collected on this builder are not merged into a deserialized result; it
                // carries only what the JSON holds.
                requestResult = SerializeResult();
            }
            else
            {
                requestResult = new RequestResult<TDto>()
                {
                    Success = false,
                    Messages = Messages,
                    Values = null
                }; 
            }

            return requestResult;
        }

        private IRequestResult<TDto> SerializeResult()
        {
            var settingsSerialized = new JsonSerializerSettings();
            settingsSerialized.Converters.Add(new RequestResultConverter<TDto>());
            settingsSerialized.Converters.Add(new EnumerableMessageConverter());
            settingsSerialized.Converters.Add(new MessageConverter());

            // Reading Result blocks until the task finishes and rethrows any failure wrapped in an
            // AggregateException.
            return JsonConvert.DeserializeObject<IRequestResult<TDto>>(JsonRequestResult.Result,settingsSerialized);
        }
    }
}
