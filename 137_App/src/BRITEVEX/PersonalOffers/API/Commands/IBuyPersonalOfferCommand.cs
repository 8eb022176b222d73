using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PersonalOffers.API.Model;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PersonalOffers.API.Commands
{
    /// <summary>Buys a personal offer from the store of the device; the flow's status says whether it was bought.</summary>
    public interface IBuyPersonalOfferCommand
    {
        Task<PaymentFlowStatus> Execute(IControllerBase controller, PersonalOfferViewModel offer, TransactionSourceType sourceType);
    }
}
