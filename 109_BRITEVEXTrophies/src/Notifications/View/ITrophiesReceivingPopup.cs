/*
 * Contract for the popup shown when trophies are received, combining content-with-result,
 * cancellation and reward view roles. It raises events for collecting the additional SKU,
 * collecting spins, closing, opening and spin now. It offers two reward flows,
 * SetAdditionalSkuRewardFlow and SetSpinsRewardFlow. AnimateSpinsProgress takes a current spin
 * balance and a reward amount and returns a task, so callers can await it before continuing.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.Settings;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Reward;

namespace BRITEVEX.Trophies.Notifications.View
{
    public interface ITrophiesReceivingPopup : 
        IContentViewWithResult<Unit, AbstractNode>, 
        ICancellable,
        ITrophiesRewardView
    {
        event Action CollectAdditionalSkuClicked;
        event Action CollectSpins;

        event Action CloseClicked;

        /// <summary>
        /// Raised once the popup is on screen.
        /// </summary>
        event Action Opened;
        event Action SpinNowClicked;

        ContainerNode CoinsTarget { get; }
        
        void CustomizeShare(SettingProperty<bool> shareChecked);
        
        void AddIcon(AbstractNode icon);

        void SetTitle(string title);
        
        void SetType(TrophiesType index);

        void SetAdditionalSkuRewardFlow();

        void SetSpinsRewardFlow();

        Task AnimateSpinsProgress(int currentSpinBalance, double rewardAmount);

        void ToggleSpinsButton(bool enabled);
    }
}
