/*
 * Pairs a banner's scene node with its rotation time, which is always positive.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.PaymentPageFacelift.API.Banner
{
    public class PaymentPageBannerModel
    {
        private const int DefaultBannerRotationTime = 5000;
        
        public readonly AbstractNode View;
        public readonly int RotationTime;

        public PaymentPageBannerModel(AbstractNode view, int rotationTime = 0)
        {
            View = view;
            // Zero, negative or omitted values become 5000; for example -1 gives 5000, while 3000
            // is kept.
            RotationTime = rotationTime > 0 ? rotationTime : DefaultBannerRotationTime;
        }
    }
}
