/*
 * Sizes and centres a browser dialog within its maximum size, using the view settings' aspect
 * ratio and screen fraction; Configure is the single entry point and only sets the bounds.
 */
using Browser.Ng.Dialogs;
using Browser.Ng.Models;
using Odnoklassniki.Api.Settings;

namespace Odnoklassniki.Browser
{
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

        /// <summary>
        /// Sizes the dialog from the limiting screen side: a 1000x800 area with ratio 0.8 and aspect
        /// 1.25 gives height 640, width 800, left 100, top 80.
        /// </summary>
        private void SetBrowserBounds(IBrowserDialog browserDialog)
        {
            var maxSize = browserDialog.MaxSize;
            var screenWidth = maxSize.Width;
            var screenHeight = maxSize.Height;

            float height;
            float width;
            // When the area is wider than the target ratio, height is the limiting side and width
            // follows from it; otherwise width limits. For 1000x800 at ratio 1.25, 1000 is not
            // greater than 800*1.25, so the else branch runs.
            if (screenWidth > screenHeight * _viewSettings.AspectRatio)
            {
                height = screenHeight * _viewSettings.BrowserScreenToRatio;
                width = height * _viewSettings.AspectRatio;
            }
            else
            {
                width = screenWidth * _viewSettings.BrowserScreenToRatio;
                height = width / _viewSettings.AspectRatio;
            }
            var left = (screenWidth - width) / 2;
            var top = (screenHeight - height) / 2;
            // Offsets are clamped at zero, so a screen fraction above 1 puts the dialog at the
            // top-left edge instead of a negative position; width and height themselves are not
            // clamped.
            browserDialog.Bounds = new Rectangle(
                System.Math.Max(left, 0),
                System.Math.Max(top, 0),
                width,
                height);
        }
    }
}
