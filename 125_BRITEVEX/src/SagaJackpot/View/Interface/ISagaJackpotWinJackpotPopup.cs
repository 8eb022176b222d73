/*
 * Jackpot win popup that sets the reward amount and the jackpot wedge type, closes itself, and
 * raises a collect event carrying a bool.
 */
using System;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.SagaJackpot.View.Interface
{
    public interface ISagaJackpotWinJackpotPopup : IPresenterView, ICustomizableViewItem
    {
        void SetRewardAmount(double amount);

        void SetJackpotType(CommunalJackpotWedgeType jackpotType);

        void ClosePopup();

        event Action<bool> OnCollectClicked;
    }
}
