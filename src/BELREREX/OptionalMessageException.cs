/*
 * Exception type that can be raised either with a message or without one.
 */
using System;

namespace BELREREX
{
    public sealed class OptionalMessageException : Exception
    {
        public OptionalMessageException(string message) : base(message)
        {
        }

        public OptionalMessageException()
        {
        }
    }
}
