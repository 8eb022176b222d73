/*
 * Supplies fixed view values: a 0.9 screen ratio and 1.5 aspect ratio stored once by the
 * constructor, a 30-second browser HTTP timeout and a retry message.
 */
namespace Vkontakte.Api
{
    using System;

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
        /// A new TimeSpan is built on each read, and it is always 30 seconds.
        /// </summary>
        public TimeSpan BrowserHttpTimeout => TimeSpan.FromSeconds(TimeoutSeconds);

        public string DialogMessageForRetry => string.Empty;
    }
}
