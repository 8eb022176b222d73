/*
 * Declares a jackpot-win popup view that takes a reward amount and a jackpot wedge type, and
 * raises a collect event carrying a bool.
 */
using System;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.AdventuresJackpot.View.Interface
{
    public interface IAdventuresJackpotWinJackpotPopup : IPresenterView, ICustomizableViewItem
    {
        void SetRewardAmount(double amount);
        void SetJackpotType(CommunalJackpotWedgeType jackpotType);
        event Action<bool> OnCollectClicked;
    }
}
