/*
 * Exposes power-up state: enabled, inner-circle and emptiness flags, spin progress, a user bonus
 * and a payment page model.
 */
using PaymentPageTemplate.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.PowerUp.API.Contract
{
    public interface IPowerUpData
    {
        bool IsFeatureEnabled { get; }

        bool IsInnerCircle { get; }

        bool IsEmpty { get; }

        IPowerUpProgress ProgressModel { get; }

        UserBonus BonusPageModel { get; }

        PaymentPageTemplateModel PaymentPageModel { get; }
    }
}
