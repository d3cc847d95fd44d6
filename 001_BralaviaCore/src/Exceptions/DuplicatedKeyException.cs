/*
 * Exception for a key that is already present; when a key is given, it is quoted in the message.
 */
using System;

namespace Bralavia.Core.Exceptions
{
    [Serializable]
    public class DuplicatedKeyException : Exception
    {
        public DuplicatedKeyException()
        {
        }

        public DuplicatedKeyException(string key)
            : base($"Invalid duplicated key: {key}")
        {

        }
    }
}
