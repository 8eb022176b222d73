/*
 * Carries the two inputs CasinoGuardBuyBoosterPresenter reads at construction: the booster payment
 * option, which may be the Empty sentinel, and the challenge repository.
 */
using PaymentPageTemplate.API.Model;
using BRITEVEX.CasinoGuard.Service;

namespace BRITEVEX.CasinoGuard.Booster.Presenter
{
    public class CasinoGuardBuyBoosterPresenterParams
    {
        public readonly PaymentPageTemplateOptionModel PaymentOptionModel;
        public readonly CasinoGuardChallengeRepository ModelRepository;

        public CasinoGuardBuyBoosterPresenterParams(PaymentPageTemplateOptionModel paymentOptionModel,
            CasinoGuardChallengeRepository repository)
        {
            PaymentOptionModel = paymentOptionModel;
            ModelRepository = repository;
        }
    }
}
