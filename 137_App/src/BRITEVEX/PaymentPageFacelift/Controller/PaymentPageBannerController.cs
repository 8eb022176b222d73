using System;
using System.Threading.Tasks;
using BRITEVEX.PaymentPageFacelift.API.Banner;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    /// <summary>
    /// Shows the payment page's banners in its banner place, one at a time, each for its RotationTime, in turn, while
    /// the page is open (the controller runs); the one shown is Current.
    /// </summary>
    public class PaymentPageBannerController : ControllerBase
    {
        public BannerControllerParameters Parameters { get; set; }

        /// <summary>The banner in view.</summary>
        public PaymentPageBannerModel Current { get; private set; }

        /// <summary>Raised with each banner as it comes into view.</summary>
        public event Action<PaymentPageBannerModel> BannerShown = banner => { };

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            var banners = Parameters.BannerPages;
            foreach (var banner in banners)
            {
                banner.View.Visible = false;
                Parameters.Container.BannerContainer.AddChild(banner.View);
            }
            Rotate();
        }

        private async void Rotate()
        {
            var banners = Parameters.BannerPages;
            for (var index = 0; IsControllerAlive && banners.Count > 0; index = (index + 1) % banners.Count)
            {
                if (Current != null)
                    Current.View.Visible = false;
                Current = banners[index];
                Current.View.Visible = true;
                BannerShown(Current);
                if (banners.Count == 1)
                    return;
                try
                {
                    await Task.Delay(Current.RotationTime, StopToken);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        protected override void OnStop()
        {
        }
    }
}
