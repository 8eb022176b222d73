/*
 * Inner item text view. Beyond title and subtitle, it sets the gift-back-enabled text, shows a
 * promo code percent for a reward type and exposes a plural resolver.
 */
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.PromoCodes.API.Model;

namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxInnerTextView : IInboxBaseTextView
    {
        void SetGifBackEnabledText(bool enabled);

        void SetPromoCodesPercent(double percent, RewardType type);

        IPluralTextResolver TextResolver { get; }
    }
}
