using System;
using System.Collections.Generic;
using BRITEVEX.PaymentPageFacelift.API.Banner;

namespace BRITEVEX.PaymentPageFacelift.Banner
{
    /// <summary>
    /// The payment page's banner strip in the signed-in session: the banners of the open page, in the order they
    /// rotate, and the one shown now (its view visible, the others hidden). PaymentPageBannersController fills it.
    /// </summary>
    public class PaymentPageBannerStrip
    {
        private readonly object _lock = new object();
        private IReadOnlyList<PaymentPageBannerModel> _banners = new PaymentPageBannerModel[0];
        private PaymentPageBannerModel _current;

        /// <summary>Raised with each banner as it comes into view.</summary>
        public event Action<PaymentPageBannerModel> BannerShown = banner => { };

        public IReadOnlyList<PaymentPageBannerModel> Banners
        {
            get { lock (_lock) return _banners; }
        }

        /// <summary>The banner in view; null while the page is closed or has no banners.</summary>
        public PaymentPageBannerModel Current
        {
            get { lock (_lock) return _current; }
        }

        internal void Fill(IReadOnlyList<PaymentPageBannerModel> banners)
        {
            lock (_lock)
            {
                _banners = banners;
                _current = null;
            }
            foreach (var banner in banners)
                banner.View.Visible = false;
        }

        internal void Show(PaymentPageBannerModel banner)
        {
            lock (_lock)
            {
                if (_current != null)
                    _current.View.Visible = false;
                _current = banner;
            }
            banner.View.Visible = true;
            BannerShown(banner);
        }

        internal void Clear()
        {
            lock (_lock)
            {
                if (_current != null)
                    _current.View.Visible = false;
                _banners = new PaymentPageBannerModel[0];
                _current = null;
            }
        }
    }
}
