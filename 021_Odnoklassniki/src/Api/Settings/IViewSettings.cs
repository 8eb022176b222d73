/*
 * Browser sizing ratios, the browser HTTP timeout, and the text of the retry message.
 */
using System;

namespace Odnoklassniki.Api.Settings
{
    public interface IViewSettings
    {
        float BrowserScreenToRatio { get; }
        float AspectRatio { get; }
        TimeSpan BrowserHttpTimeout { get; }
        string DialogMessageForRetry { get; }
    }
}
