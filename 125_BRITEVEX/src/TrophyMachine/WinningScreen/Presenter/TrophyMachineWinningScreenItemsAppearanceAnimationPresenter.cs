/*
 * Plays the open animation of each winning screen item after a fixed delay, one item after
 * another, and completes at once when there are no items. The item list is the one the winning
 * screen presenter fills before it adds this presenter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Time;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.TrophyMachine.WinningScreen.View;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.WinningScreen.Presenter
{
    internal class TrophyMachineWinningScreenItemsAppearanceAnimationPresenter : PresenterBase
    {
        private const int DelayBeforeShowingPopAnimations = 200;
        
        private readonly IList<IWinningScreenItem> _winItems;
        private readonly IDelayWrapper _delayWrapper;

        public TrophyMachineWinningScreenItemsAppearanceAnimationPresenter (ItemsAppearanceParams parameters,
                                                                            IDelayWrapper delayWrapper)
        {
            _delayWrapper = delayWrapper;
            _winItems = parameters.WinItems;
        }

        protected override Task OnInitialize ()
        {
            // An empty list completes the presenter immediately and skips the delay.
            if (!_winItems.Any ()) 
            {
                Complete ();
                return Task.CompletedTask;
            }

            // DelayBeforeShowingPopAnimations (200) is passed to the delay wrapper, and the
            // animations are started in its continuation.
            return _delayWrapper
                   .Delay (DelayBeforeShowingPopAnimations)
                   .Then (() => { PlayOpenAnimations (); }, DisposeToken);
        }

        protected override void OnDispose ()
        {
        }

        private async Task PlayOpenAnimations ()
        {
            foreach (var winItem in _winItems) 
            {
                // Each item is awaited before the next one starts, and after DisposeToken is
                // cancelled the remaining items are skipped.
                if (!DisposeToken.IsCancellationRequested) 
                {
                    await winItem.PlayOpenAnimation (DisposeToken);
                }
            }
        }

        /// <summary>
        /// Carries the item list by reference into the presenter through AddChild.
        /// </summary>
        public class ItemsAppearanceParams
        {
            public ItemsAppearanceParams (IList<IWinningScreenItem> winItems)
            {
                WinItems = winItems;
            }

            public IList<IWinningScreenItem> WinItems { get; }
        }
    }
}
