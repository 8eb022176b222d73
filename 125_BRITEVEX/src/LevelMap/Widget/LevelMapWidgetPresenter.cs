/*
 * Presents the Level Map widget: SetData pushes bar progress, target level and a reward-specific
 * icon to the view, UpdateProgress and FinalizeProgress animate the bar for the current milestone
 * only, and a tooltip announces each new target level once. View events are relayed outward
 * through the WidgetClicked, TooltipShown, TooltipHidden and ProgressCompleted events the
 * controller listens to. A click while the tooltip is open first hides the tooltip, and the click
 * runs once the view reports it hidden. The auto-hide timer and all subscriptions are released in
 * OnViewDispose.
 */
using Monosyne;
using Monosyne.Components;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Customizing;
using BRITEVEX.LevelMap.Settings;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.LevelMap.Widget
{
    public class LevelMapWidgetPresenter : PresenterBase<ILevelMapWidgetView>
    {
        /// <summary>
        /// Tooltips need a user level of at least this value; OnProgressChanged reacts only when
        /// the level equals it exactly.
        /// </summary>
        private const int MinUserLevelForTooltip = 2;
        private const float TooltipDelayMs = 5000f;
        
        private readonly ILevelMapMilestoneCustomizerFactory _milestoneCustomizerFactory;
        private readonly ILevelMapSettings _levelMapSettings;
        private readonly IUserInfoProvider _userInfoProvider;
        private LevelMapUserProgressModel _progressModel = LevelMapUserProgressModel.Empty;
        private GameTimer _tooltipAutoHideTimer;
        private bool _isTooltipShown;
        /// <summary>
        /// Marks a click deferred until the tooltip has closed; cleared when the click is finally
        /// handled.
        /// </summary>
        private bool _isWidgetClickHandlerRequested;
        
        /// <summary>
        /// Each event starts with an empty handler, so Invoke never needs a null check.
        /// </summary>
        public event Action WidgetClicked = () => {  };
        public event Action<int> TooltipShown = _ => {  };
        public event Action TooltipHidden = () => {  };
        public event Action ProgressCompleted = () => {  };

        public ILevelMapWidgetView WidgetView => View;

        public LevelMapWidgetPresenter(PresenterParameters parameters,
            ILevelMapMilestoneCustomizerFactory milestoneCustomizerFactory,
            ILevelMapSettings levelMapSettings,
            IUserInfoProvider userInfoProvider) : base(parameters)
        {
            _milestoneCustomizerFactory = milestoneCustomizerFactory;
            _levelMapSettings = levelMapSettings;
            _userInfoProvider = userInfoProvider;
            _userInfoProvider.ProgressChanged += OnProgressChanged;
            
            WidgetView.WidgetViewClicked += OnWidgetClicked;
            WidgetView.TooltipHidden += OnTooltipHidden;
            WidgetView.TooltipClicked += OnTooltipClicked;
            WidgetView.FinalizeCompleted += OnFinalizeCompleted;
            
            // Created stopped; TryShowTooltip starts it, and its elapse hides the tooltip after
            // TooltipDelayMs.
            _tooltipAutoHideTimer = new GameTimer(TooltipDelayMs, GameTimer.TimerMode.Discrete);
            _tooltipAutoHideTimer.Elapsed += OnAutoHideTimerElapsed;
            _tooltipAutoHideTimer.Stop();
        }
        
        private void OnProgressChanged()
        {
            if (_userInfoProvider.UserLevel == MinUserLevelForTooltip)
            {
                TryShowTooltip();
            }
        }
        
        private void OnFinalizeCompleted()
        {
            ProgressCompleted.Invoke();
        }
        
        private void OnWidgetClicked()
        {
            RunWidgetActionFlow();
        }

        private void RunWidgetActionFlow()
        {
            _isWidgetClickHandlerRequested = true;

            // Example: with the tooltip open the user taps the widget; the flag is set, the
            // tooltip is asked to hide, and WidgetClicked fires later from OnTooltipHidden.
            if (_isTooltipShown)
            {
                TryHideTooltip();
                return;
            }

            HandleWidgetClick();
        }

        private void HandleWidgetClick()
        {
            WidgetClicked.Invoke();
            _isWidgetClickHandlerRequested = false;
        }

        private void OnTooltipHidden()
        {
            _isTooltipShown = false;

            if (_isWidgetClickHandlerRequested)
            {
                HandleWidgetClick();
            }
        }
        
        public void SetData(LevelMapUserProgressModel progressModel)
        {
            _progressModel = progressModel;
            WidgetView.SetProgress(progressModel.BarProgress);
            WidgetView.SetTargetLevel(progressModel.NextMilestoneLevel);
            CustomizeWidgetIcon(progressModel.NextRewardType);
        }

        private void CustomizeWidgetIcon(string rewardType)
        {
            var customizer = _milestoneCustomizerFactory.GetMilestoneCustomizer(rewardType);
            if (customizer != null)
            {
                // Initialize runs only when a customizer exists; with no customizer for the reward
                // type the icon is left unchanged.
                View.WidgetIconNode.Initialize();
                customizer.CustomizeWidgetIcon(View.WidgetIconNode);
            }
        }

        protected override void OnViewDispose()
        {
            _userInfoProvider.ProgressChanged -= OnProgressChanged;
            UnsubscribeFromViewEvents();
            StopTooltipTimer();
            _tooltipAutoHideTimer.Elapsed -= OnAutoHideTimerElapsed;
            // Nulling the timer is why StopTooltipTimer checks for null.
            _tooltipAutoHideTimer = null;
            base.OnViewDispose();
        }

        public void SetNewMilestoneData(LevelMapUserProgressModel progressModel)
        {
            SetData(progressModel);
            TryShowTooltip();
        }

        private void TryShowTooltip()
        {            
            // Example: last seen level 10, next milestone 15, user level 3: the tooltip shows and
            // 15 is stored, so another call for 15 does nothing; a user at level 1 sees nothing
            // and nothing is stored.
            if (_progressModel.NextMilestoneLevel > _levelMapSettings.LastSeenTargetLevelOnTooltip.Value &&
                _userInfoProvider.UserLevel >= MinUserLevelForTooltip)
            {
                _isTooltipShown = true;
                WidgetView.ShowTooltip();
                _tooltipAutoHideTimer.Start();
                TooltipShown.Invoke(WidgetView.MaxWidth);
                _levelMapSettings.LastSeenTargetLevelOnTooltip.Value = _progressModel.NextMilestoneLevel;
            }
        }

        private void OnAutoHideTimerElapsed()
        {
            TryHideTooltip();
        }

        private void UnsubscribeFromViewEvents()
        {
            WidgetView.WidgetViewClicked -= OnWidgetClicked;
            WidgetView.TooltipClicked -= OnTooltipClicked;
            WidgetView.TooltipHidden -= OnTooltipHidden;
            WidgetView.FinalizeCompleted -= OnFinalizeCompleted;
        }

        private void OnTooltipClicked()
        {
            TryHideTooltip();
        }

        private void TryHideTooltip()
        {
            // StopTooltipTimer resets the timer to TooltipDelayMs, the same bound tested here, so
            // a hide request acts only on a timer that has run since its last reset.
            if (_tooltipAutoHideTimer.Left < TooltipDelayMs)
            {
                WidgetView.HideTooltip();
                StopTooltipTimer();
                TooltipHidden.Invoke();
            }
        }

        private void StopTooltipTimer()
        {
            if (_tooltipAutoHideTimer != null)
            {
                _tooltipAutoHideTimer.Stop();
                _tooltipAutoHideTimer.ResetTo(TooltipDelayMs);
            }
        }

        public void OnWidgetAdded()
        {
            TryShowTooltip();
        }

        public void UpdateProgress(LevelMapUserProgressModel progressModel)
        {
            // Updates for a different milestone than the one shown are ignored; SetData or
            // SetNewMilestoneData must switch milestones first.
            if (progressModel.NextMilestoneLevel == _progressModel.NextMilestoneLevel)
            {
                WidgetView.UpdateProgressBar(progressModel.BarProgress);
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; for the shown milestone it fills the
        /// bar to 100 and then calls Finalize, and the view's FinalizeCompleted later raises
        /// ProgressCompleted.
        /// </summary>
        public async void FinalizeProgress(LevelMapMilestoneAchievedModel milestoneAchievedModel)
        {
            if (milestoneAchievedModel.MilestoneLevel == _progressModel.NextMilestoneLevel)
            {
                await WidgetView.UpdateProgressBar(100);
                WidgetView.Finalize();
            }
        }
    }
}
