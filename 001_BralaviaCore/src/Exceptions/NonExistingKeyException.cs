/*
 * Exception for a key that does not exist; when a key is given, it is quoted in the message.
 */
using System;

namespace Bralavia.Core.Exceptions
{
    [Serializable]
    public class NonExistingKeyException : Exception
    {
        public NonExistingKeyException()
        {
        }

        public NonExistingKeyException(string key)
            : base($"The given key does not exist: {key}")
        {

        }
    }
}
