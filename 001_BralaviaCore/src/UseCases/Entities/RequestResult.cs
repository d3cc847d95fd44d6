using System.Collections.Generic;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Entities
{
    /// <summary>
    /// Repository result object with collection of TDto
    /// </summary>    
    public class RequestResult<TDto>: RequestResult ,IRequestResult<TDto>          
    {        
        /// <summary>
        /// List of TDto (DTO) values(Business Object).
        /// </summary>               
        public IEnumerable<TDto> Values { get; set; }
    }
}
