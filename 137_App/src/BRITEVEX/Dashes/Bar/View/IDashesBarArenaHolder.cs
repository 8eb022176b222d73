// The program's own dashes arena holder contract (125/Dashes), written from its callers: the arena presenter implements it,
// and the bar's arena controller hands it to its timer, milestone progress, rewards scroll, purchase panel and rewards tab
// controllers and customizes it with the bar's dynamic assets.
using BRITEVEX.Dashes.Bar.View.PurchasePanel;
using BRITEVEX.Dashes.Bar.View.RewardsScroll;
using BRITEVEX.Dashes.Bar.View.Timer;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Dashes.Bar.View
{
    public interface IDashesBarArenaHolder : IDashesBarTimerArenaHolder, IDashesMilestoneProgressArenaHolder, IDashesBarScrollHolder,
        IDashesBarPurchasePanelHolder, IRewardsTab, ICustomizableViewItem
    {
    }
}
