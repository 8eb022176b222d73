/*
 * Sizes and centres a browser dialog inside the dialog's maximum size, using the ratios from the
 * view settings; Configure only sets the bounds.
 */
namespace Vkontakte.Browser
{
    using System;
    using global::Browser.Ng.Dialogs;
    using global::Browser.Ng.Models;
    using Vkontakte.Api;

    internal class BrowserViewConfigurator
    {
        private readonly IViewSettings _viewSettings;

        public BrowserViewConfigurator(IViewSettings viewSettings)
        {
            _viewSettings = viewSettings;
        }

        public void Configure(IBrowserDialog browserDialog)
        {
            SetBrowserBounds(browserDialog);
        }

        private void SetBrowserBounds(IBrowserDialog browserDialog)
        {
            var maxSize = browserDialog.MaxSize;
            var maxWidth = maxSize.Width;
            var maxHeight = maxSize.Height;

            float width;
            float height;

            // The limiting side is scaled by the ratio and the other side follows the aspect ratio.
            // For example, with a 1000x600 maximum, 0.9 and 1.5, the size is 810x540 at offset
            // 95,30.
            if (maxWidth > maxHeight * _viewSettings.AspectRatio)
            {
                height = maxHeight * _viewSettings.BrowserScreenToRatio;
                width = height * _viewSettings.AspectRatio;
            }
            else
            {
                width = maxWidth * _viewSettings.BrowserScreenToRatio;
                height = width / _viewSettings.AspectRatio;
            }

            var left = (maxWidth - width) / 2;
            var top = (maxHeight - height) / 2;

            // Only the offsets are clamped. A screen ratio above 1 makes the dialog larger than
            // the maximum, and it is then placed at 0 on that side.
            browserDialog.Bounds = new Rectangle(Math.Max(left, 0), Math.Max(top, 0), width, height);
        }
    }
}
