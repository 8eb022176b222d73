// Stand-in for the framework's after-purchase bonus indicators contract (BRITEVEX.Shared.Payments.Service): whether the
// payment page's cards (or the cards of one option) carry a bonus of a kind; raised when the page changes.
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Shared.Payments.Service
{
    public interface IAfterPurchaseBonusIndicatorsService
    {
        event Action DataUpdated;

        Task<AfterPurchaseBonusType[]> GetBonusIndicatorsData();

        Task<bool> HasActiveBonus(AfterPurchaseBonusType bonusType);

        Task<bool> HasActiveBonusByOption(AfterPurchaseBonusType bonusType, int optionId);
    }
}
