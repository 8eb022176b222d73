using System.Threading.Tasks;
using BRITEVEX.Shared.ExtraPicksIndication.Model;

namespace BRITEVEX.Shared.ExtraPicksIndication.Service
{
    /// <summary>
    /// 125's extra picks indication: the extra picks of a payment page's options, for a player who has the feature.
    /// </summary>
    public interface IExtraPicksIndicationService
    {
        bool IsFeatureOn { get; }

        Task<PaymentExtraPickModel> GetPaymentRewards(int paymentPageType, int[] optionIds);
    }
}
