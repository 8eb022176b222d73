/*
 * Contract for a promo timer view that adds a plural text resolver and a PromoExpired call.
 */
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.Trophies.Promotions.View
{
    public interface ITrophiesPromoView: ITimerView
    {
        IPluralTextResolver PluralTextResolver { get; }
        void PromoExpired();
    }
}
