/*
 * Presents the dashes arena screen and lets each dashes sub-feature place its view into a
 * dedicated holder of the screen through the holder interfaces it implements; most Remove methods
 * clear a holder with DisposeDetached. It also switches between the Dashes and Rewards tabs,
 * raising TabActivated, and keeps named handlers that apply custom graphic and text assets to the
 * screen. View events are subscribed in the constructor and in EnableTab, and all of them are
 * removed in OnViewDispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.View.Customization;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Momentum.View.Arena;
using BRITEVEX.Dashes.RegularChallenges.View.Arena;
using BRITEVEX.Dashes.Bar.View;
using BRITEVEX.Dashes.Bar.View.PurchasePanel;
using BRITEVEX.Dashes.Bar.View.RewardsScroll;
using BRITEVEX.Dashes.Bar.View.Timer;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Dashes.SuperChallenges.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.View.Arena
{
    public class DashesArenaPresenter :
        PresenterBase<IDashesArenaScreen>,
        IDashesRegularChallengesArenaHolder,
        IDashesBarArenaHolder,
        IDashesBarPurchasePanelHolder,
        IDashesBarTimerArenaHolder,
        ICustomizableViewItem,
        IDashesMilestoneProgressArenaHolder,
        IDashesBarScrollHolder,
        IRewardsTab,
        IDashesMomentumArenaHolder,
        IDashesSuperChallengesArenaHolder
    {
        /// <summary>
        /// Like TabActivated, this starts as an empty delegate, so it can be invoked with no
        /// subscriber and needs no null check.
        /// </summary>
        public event Action InfoClicked = () => { };

        /// <summary>
        /// Keyed by asset name. The public properties expose these same instances, so entries added
        /// by outside code are seen here too.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

        public event Action<DashesTabType> TabActivated = (a) => { };

        public DashesArenaPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.Opened += OnOpened;
            View.InfoClicked += OnInfoClicked;

            // This is the only graphic handler registered here: a stream for the ArenaBackground
            // key goes to SetBackground.
            _customGraphicAssetsHandlers["ArenaBackground"] = SetBackground;
        }

        public void AddRegularDashesView(AbstractNode view)
        {
            View.RegularChallengesHolder.AddChild(view);
        }

        public void RemoveRegularDashesView()
        {
            View.RegularChallengesHolder.RemoveAllChildren(ComponentRemoveMode.DisposeDetached);
        }

        /// <summary>
        /// Only Dashes and Rewards change the view, but any value still raises TabActivated;
        /// calling with the current tab again re-activates it and fires the event again.
        /// </summary>
        public void ActivateTab(DashesTabType type)
        {
            switch (type)
            {
                case DashesTabType.Dashes:
                    View.ActivateDashesTab();
                    break;
                case DashesTabType.Rewards:
                    View.ActivateRewardsTab();
                    break;
            }

            TabActivated(type);
        }

        protected override void OnViewDispose()
        {
            View.Opened -= OnOpened;
            View.InfoClicked -= OnInfoClicked;
            // Tab handlers may have been attached by EnableTab(true), so they are removed here
            // along with the constructor's handlers.
            UnsubscribeOnTabs();
            base.OnViewDispose();
        }

        private void SubscribeOnTabs()
        {
            // Removes the handlers first, so calling EnableTab(true) twice does not attach each
            // handler twice.
            UnsubscribeOnTabs();
            View.DashesTabClicked += OnDashesTabClicked;
            View.RewardsTabClicked += OnRewardsTabClicked;
        }

        private void UnsubscribeOnTabs()
        {
            View.DashesTabClicked -= OnDashesTabClicked;
            View.RewardsTabClicked -= OnRewardsTabClicked;
        }

        private void OnOpened()
        {
            View.Show();
        }

        private void OnInfoClicked()
        {
            InfoClicked();
        }
        
        private void OnDashesTabClicked()
        {
            ActivateTab(DashesTabType.Dashes);
        }

        private void OnRewardsTabClicked()
        {
            ActivateTab(DashesTabType.Rewards);
        }

        public void AddPurchasePanelView(AbstractNode view)
        {
            View.DashesBarPurchasePanelHolder.AddChild(view);
        }

        public void RemovePurchasePanelView()
        {
            View.DashesBarPurchasePanelHolder.RemoveAllChildren(ComponentRemoveMode.DisposeDetached);
        }

        public void AddDashesBarTimerView(AbstractNode view)
        {
            View.DashesBarTimerHolder.AddChild(view);
        }

        public void RemoveDashesBarTimerView()
        {
            View.DashesBarTimerHolder.RemoveAllChildren(ComponentRemoveMode.DisposeDetached);
        }

        public void AddMilestoneProgressView(AbstractNode view)
        {
            View.DashesBarProgressHolder.AddChild(view);
        }

        /// <summary>
        /// Removes only the given view, while the other Remove methods clear the whole holder.
        /// </summary>
        public void RemoveMilestoneProgressView(AbstractNode view)
        {
            View.DashesBarProgressHolder.RemoveChild(view, ComponentRemoveMode.DisposeDetached);
        }

        /// <summary>
        /// Applies the stream as a custom image on BackgroundHolder; the stream comes from whoever
        /// invokes the ArenaBackground handler.
        /// </summary>
        private void SetBackground(Stream bg)
        {
            bg.AddCustomImage(View.BackgroundHolder);
        }

        public void AddDashesBarScrollView(AbstractNode view)
        {
            View.DashBarHolder.AddChild(view);
        }

        public void RemoveDashesBarScrollView()
        {
            View.DashBarHolder.RemoveAllChildren(ComponentRemoveMode.DisposeDetached);
        }

        public void AddDashesBarScrollTooltipView(AbstractNode view)
        {
            View.DashRewardTooltipHolder.AddChild(view);
        }

        public void RemoveDashesBarScrollTooltipView()
        {
            // Uses Detach where the other holders use DisposeDetached.
            View.DashRewardTooltipHolder.RemoveAllChildren(ComponentRemoveMode.Detach);
        }

        public void AddSuperDashView(AbstractNode view)
        {
            View.SuperChallengeHolder.AddChild(view);

        }

        public void RemoveSuperDashView()
        {
            View.SuperChallengeHolder.RemoveAllChildren(ComponentRemoveMode.DisposeDetached);
        }

        public void AddDashesMomentumView(AbstractNode view)
        {
            View.MomentumHolder.AddChild(view);
        }

        public void RemoveDashesMomentumView()
        {
            View.MomentumHolder.RemoveAllChildren(ComponentRemoveMode.DisposeDetached);
        }

        /// <summary>
        /// Disabling detaches the tab clicks and forces the Dashes tab: EnableTab(false) while on
        /// Rewards calls ActivateDashesTab and raises TabActivated(Dashes). Enabling only
        /// reattaches the clicks and leaves the current tab as it is.
        /// </summary>
        public void EnableTab(bool enabled)
        {
            if (enabled)
            {
                SubscribeOnTabs();
            }
            else
            {
                UnsubscribeOnTabs();
                ActivateTab(DashesTabType.Dashes);
            }
            View.EnableRewardsTab(enabled);
        }
            
        public void ShowRewardsTabHighlight()
        {
            View.ActivateRewardsAvailable();
        }
        
        public void HideRewardsTabHighlight()
        {
            View.DeactivateRewardsAvailable();
        }

        /// <summary>
        /// Read from the view's own state, not from the last ActivateTab call.
        /// </summary>
        public bool IsOnRewardsTab => View.IsScreenStateRewards;
    }
}
