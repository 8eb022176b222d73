// Stand-in for the promotions framework's piggy promotion badge contract (BRITEVEX.Promotions.Contracts.View.IPiggyPromotionView),
// which the piggy indicator updates on the promotions' events.
namespace BRITEVEX.Promotions.Contracts.View
{
    public interface IPiggyPromotionView
    {
        void ShowPiggyDayBadge();

        void HidePiggyBadge();

        void UpdatePiggyBadgeMoreCoinsPercentage(double percent);

        void ShowPiggyHappyHourBadge();
    }
}
