/*
 * Faults a requester's task; the text is the responder's exception string, placed after a fixed
 * first line.
 */
using System;

namespace EventBus.Request.Exceptions
{
    public class EventBusResponseException : InvalidOperationException
    {
        public EventBusResponseException(string exceptionText) : 
            base("Exception was thrown on EventBus request subscriber's side." + Environment.NewLine + exceptionText)
        {
        }
    }
}
