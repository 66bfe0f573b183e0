/*
 * Exception type that carries only a message string, passed to Exception.
 */
using System;

namespace BELREREX
{
    public sealed class MessageException : Exception
    {
        public MessageException(string message) : base(message)
        {
        }
    }
}
