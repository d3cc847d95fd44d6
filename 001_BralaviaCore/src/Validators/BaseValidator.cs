/*
 * Base for validators that collect MessageError entries. IsValid holds while the list is empty;
 * derived Validate methods add to it, and Clear lets a subclass reset the list before validating
 * again.
 */
using System.Collections.Generic;
using Bralavia.Core.Entities;
using Bralavia.Core.Interfaces.Validator;

namespace Bralavia.Core.Validators
{
    public abstract class BaseValidator : IValidator
    {
        public List<MessageError> Errors { get; set; }

        public bool IsValid => Errors.Count == 0;

        public BaseValidator()
        {
            Errors = new List<MessageError>();
        }

        public void Add(MessageError error)
        {
            Errors.Add(error);
        }

        protected void Clear()
        {
            Errors.Clear();
        }

        public abstract void Validate();
    }
}
