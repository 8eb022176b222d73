/*
 * Declares the values the browser dialog code reads for dialog size, HTTP timeout and retry
 * message.
 */
namespace Vkontakte.Api
{
    using System;

    public interface IViewSettings
    {
        float BrowserScreenToRatio { get; }

        float AspectRatio { get; }
        
        TimeSpan BrowserHttpTimeout { get; }

        string DialogMessageForRetry { get; }
    }
}
