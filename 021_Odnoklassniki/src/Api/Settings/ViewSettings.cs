/*
 * Fixed default view settings: a 0.9 browser-to-screen ratio, a 1.5 aspect ratio and a 30-second
 * HTTP timeout, with no retry message text.
 */
using System;

namespace Odnoklassniki.Api.Settings
{
    public class ViewSettings : IViewSettings
    {
        private const float BrowserToScreenRatioConst = 0.9f;
        private const float AspectRatioConst = 1.5f;
        private const int TimeoutSeconds = 30;

        public ViewSettings()
        {
            BrowserScreenToRatio = BrowserToScreenRatioConst;
            AspectRatio = AspectRatioConst;
        }

        public float BrowserScreenToRatio { get; }
        public float AspectRatio { get; }
        /// <summary>
        /// Computed on each read from the constant, so it always returns 30 seconds.
        /// </summary>
        public TimeSpan BrowserHttpTimeout => TimeSpan.FromSeconds(TimeoutSeconds);
        public string DialogMessageForRetry => string.Empty;
    }
}
