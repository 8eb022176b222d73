/*
 * Turns the repository's payment banners into page banner models. Banners are taken in ascending
 * Priority order, and each is resolved to a loaded poster through PaymentBannerPostersProvider.
 * Only banners whose image loaded become PaymentPageBannerModel entries. CanShow answers from the
 * repository alone, without waiting for any image.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.PaymentPageFacelift.API.Banner;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.UserMessages;
using System.Threading;

namespace BRITEVEX.PaymentPageFacelift.View.Banner
{
    public class InAppPaymentPageFaceliftBannerContentFactory : IPaymentPageFaceliftBannerContentFactory
    {
        private readonly PaymentBannerPostersProvider _provider;
        private readonly IUserMessagesRepository _userMessagesRepository;
        public int Priority => 0;
             
        public InAppPaymentPageFaceliftBannerContentFactory(PaymentBannerPostersProvider provider,  IUserMessagesRepository userMessagesRepository)
        {
            _provider = provider;
            _userMessagesRepository = userMessagesRepository;
        }
        
        /// <summary>
        /// Re-read from the repository on every access, so each check sees the current banner set.
        /// </summary>
        private InApp.API.Model.UserMessageModel[] PaymentBanners => _userMessagesRepository.PaymentBanners;
        private bool PaymentBannerAvailable => PaymentBanners.Any();
        
        public async Task<List<PaymentPageBannerModel>> CreateViews(CancellationToken token)
        {
            var result = new List<PaymentPageBannerModel>();
            if (PaymentBannerAvailable)
            {
                // Lower Priority comes first: priorities 3, 1, 2 give the order 1, 2, 3. Posters
                // are awaited one at a time, so the result list keeps this order.
                var banners = PaymentBanners.OrderBy(b => b.Priority);
                foreach (var bannerModel in banners)
                {
                    var poster = await _provider.ResolvePoster(bannerModel, token);
                    // A null poster means the image load reported failure, and that banner is left
                    // out of the result.
                    if (poster != null)
                    {
                        result.Add(new PaymentPageBannerModel(poster.Banner.Node, poster.RotationTime));
                    }
                }  
            }

            return result;
        }

        public Task<bool> CanShow()
        {
            return Task.FromResult(PaymentBannerAvailable);
        }
    }
}
