/*
 * Reports whether at least one registered banner content factory can show a banner. All CanShow
 * checks start together, are awaited with Task.WhenAll and have their results OR-ed, so an empty
 * factory list yields false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.PaymentPageFacelift.API.Banner;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class CanShowPaymentPageFaceliftBannerCommand
    {
        private readonly IEnumerable<IPaymentPageFaceliftBannerContentFactory> _banners;

        public CanShowPaymentPageFaceliftBannerCommand(IEnumerable<IPaymentPageFaceliftBannerContentFactory> banners)
        {
            _banners = banners;
        }
        
        public async Task<bool> Execute()
        {
            return (await Task.WhenAll(_banners.Select(async p => await p.CanShow()))).Any(p => p);
        }
    }
}
