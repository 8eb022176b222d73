/*
 * Groups the identifiers a power-up feature uses for its game feature, bonus page, payment page
 * and messages.
 */
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PowerUp.API.Contract
{
    public interface IPowerUpConfiguration
    {
        GameFeatureString GameFeatureString { get; }

        BonusTypeId BonusPageTypeId { get; }

        string BonusPageName { get; }

        PaymentPageType PaymentPageType { get; }

        string NotificationMessageType { get; }

        string NotificationMessageId { get; }

        string ProgressMessageType { get; }

        string ProgressMessageName { get; }

        string ProgressMessageId { get; }

        string StatusMessageId { get; }

        /// <summary>
        /// Only member with a setter, so the game ID can be changed after the object is created.
        /// </summary>
        int GameId { get; set; }
    }
}
