/*
 * Exception thrown by the commands proxy when a request event has no binding, or more than one.
 */
using System;
using EventBus.Extensions.Commands;

namespace EventBus.Extensions.RemoteApi
{
    public class BindingException : Exception
    {
        public BindingException(string msg) : base(msg)
        {
        }
    }
}
