/*
 * Shows a highlight on the rewards tab while a milestone is reached and the user is on another
 * tab, and hides it otherwise. The state is re-evaluated on start, on every model update and on
 * every tab-change bus event. The bus subscription lives from initialize to dispose. The model
 * handler lives only from start to stop.
 */
using System;
using EventBus;
using Monosyne.Ext;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.DashPoints.API.Service;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarHighlightRewardsTabController : ControllerBase
    {
        public struct Parameters
        {
            public IRewardsTab Target;

            public Parameters(IRewardsTab target)
            {
                Target = target;
            }
        }
        
        private readonly IDashPointsService _dashPointsService;
        private readonly IEventBusSubscriber _busSubscriber;
        private IDisposable _subscription;
        private IRewardsTab _target;
        
        public DashesBarHighlightRewardsTabController(Parameters parameters, IDashPointsService dashPointsService, IEventBusSubscriber busSubscriber)
        {
            _target = parameters.Target;
            _dashPointsService = dashPointsService;
            _busSubscriber = busSubscriber;
        }

        protected override void OnInitialize()
        {
            // The subscription is made in OnInitialize and is released only in OnDispose, so tab
            // changes are still handled while the controller is stopped.
            _subscription = _busSubscriber
                .Subscribe<int>("BRITEVEX.Dashes", "DashesTabChanged",
                    OnTabChanged);
        }
        
        protected override void OnStart()
        {
            _dashPointsService.DashesBarModelUpdated += OnModelUpdated;
            TryHighlightRewards();
        }

        /// <summary>
        /// The tab value is ignored because the view's `IsOnRewardsTab` is read instead.
        /// </summary>
        private void OnTabChanged(int tabType)
        {
            TryHighlightRewards();
        }

        protected override void OnStop()
        {
            _dashPointsService.DashesBarModelUpdated -= OnModelUpdated;
        }

        protected override void OnDispose()
        {
            _subscription.DisposeIfNotNull();
        }

        private void OnModelUpdated()
        {
            TryHighlightRewards();
        }

        /// <summary>
        /// Any state other than "milestone reached and not on the rewards tab" hides the highlight.
        /// For example, opening the rewards tab after reaching a milestone hides it.
        /// </summary>
        private void TryHighlightRewards()
        {
            if (_target.IsOnRewardsTab == false && _dashPointsService.DashPointsStateModel.IsMilestoneReached)
            {
                _target.ShowRewardsTabHighlight();
            }
            else
            {
                _target.HideRewardsTabHighlight();
            }
        }
    }
}
