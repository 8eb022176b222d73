/*
 * Drives the clan chests lobby panel from a ClanChestsModel and the user's clan role. SetData
 * stores the model, the user's current chest and the role, then refreshes the header and
 * middle-area state, the countdown, the progress bar, the chest image and the tooltip image. The
 * countdown is stepped once per frame through the view's FramePulsate event until it ends. The
 * info button and the header, and the reward button for members, open a tooltip behind a
 * full-screen fade. A touch hook then waits for a tap outside the tooltip to close it. The stop
 * token is checked after each awaited asset load or animation, so a stopped lobby never touches
 * the view.
 */
#region Usings

using System;
using System.Threading;
using Monosyne.Ext;
using Monosyne.Ext.Assets;
using SF.Common.Utils;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.API.Chests.Model.Config;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Chests.ClanLobby.View;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using XLog;

#endregion

namespace BRITEVEX.Clans.Arena.Chests.ClanLobby.Presenter
{
    public class ClanChestsLobbyPresenter : PresenterBase<IClanChestsLobbyView>
    {
        /// <summary>
        /// The view's texts node holds nodes named by this pattern, plural_day_zero through
        /// plural_day_other; the resolver is built from the view container with it and is later
        /// used to format day counts.
        /// </summary>
        private const string PluralDayTemplate = "plural_day_{0}";
        private readonly CancellationToken _stopToken;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IPluralTextResolver _pluralDayTextResolver;
        private readonly TouchHook _touchHook;

        /// <summary>
        /// Both models start as their Empty sentinels, so the helpers never see null;
        /// UpdateChestImage checks for the Empty chest.
        /// </summary>
        private ClanChestsModel _clanChestsModel = ClanChestsModel.Empty;
        private ClanChestsRewardChestModel _currentChest = ClanChestsRewardChestModel.Empty;
        private ClanUserRole _clanUserRole;
        /// <summary>
        /// Stays null until the first UpdateTimer; UpdateTimer uses null to tell whether a
        /// FramePulsate subscription already exists.
        /// </summary>
        private Countdown _timer;

        #region Events

        public event Action ShowFadeAll = delegate { };
        public event Action HideFadeAll = delegate { };
        public event Action OpenRewardPage = delegate { };
        public event Action InfoButtonClicked = delegate { };

        #endregion

        #region Constructors

        public ClanChestsLobbyPresenter(PresenterParameters parameters,
            ClanChestsLobbyPresenterParameters additionalParams,
            IDynamicAssetsService dynamicAssetsService,
            IPluralTextResolver textResolver,
            TouchHook.Factory touchHookFactory) : base(parameters)
        {
            _stopToken = additionalParams.StopToken;
            _dynamicAssetsService = dynamicAssetsService;
            // ViewContainer and View come from the base presenter, so they are already available
            // here.
            _pluralDayTextResolver = textResolver.InitFromArt(ViewContainer, PluralDayTemplate);

            View.InfoButtonClicked += OnInfoClicked;
            View.RewardClicked += OnRewardClicked;
            _touchHook = touchHookFactory.Invoke("ClanChestsLobbyPresenter");
            _touchHook.Canceled += OnTouchCanceled;
        }

        #endregion


        public void SetData(ClanChestsModel clanChestsModel, ClanUserRole clanUserRole)
        {
            // An Empty model shows the maintenance message and returns early, so the fields from
            // the last valid call stay as they were and nothing is redrawn.
            if (clanChestsModel == ClanChestsModel.Empty)
            {
                Log.Error("Chests area can not be show, because ClanChestsModel is empty.");
                View.MaintenanceMode(true);
                return;
            }

            View.MaintenanceMode(false);

            // The fields must be set before UpdateState and UpdateTooltip, because every helper
            // reads them rather than taking parameters.
            _clanChestsModel = clanChestsModel;
            _currentChest = _clanChestsModel.GetUserCurrentChest;
            _clanUserRole = clanUserRole;

            UpdateState();
            UpdateTooltip();
        }
        
        private void OnRewardClicked()
        {
            // Members get the info tooltip instead of the reward page; every other role raises
            // OpenRewardPage.
            if (_clanUserRole == ClanUserRole.Member)
            {
                OnInfoClicked();
                return;
            }
            
            OpenRewardPage();
        }

        /// <summary>
        /// Runs as async void from SetData, so SetData returns before the asset arrives. A null
        /// stream or a stop request only logs an error and returns, and the tooltip keeps its
        /// previous image.
        /// </summary>
        private async void UpdateTooltip()
        {
            var stream = await _dynamicAssetsService.GetMediaAssetWithCache(_clanChestsModel.GeneralAssetId, "UpperClanLobbyTooltip", _stopToken);

            if (stream == null || _stopToken.IsCancellationRequested)
            {
                Log.Error("Chests Lobby tooltip can not be shown, because assets is not loaded");
                return;
            }

            View.InitTooltip(stream);
        }

        private void UpdateState()
        {
            UpdateMainState();
            UpdateTimer();
            UpdateProgressBar();
            UpdateChest();
        }

        private void UpdateMainState()
        {
            if (_clanChestsModel.IsClanEligible)
            {
                View.HeaderStateUnLocked();
                View.MiddleAreaStateUnlocked();
            }
            else
            {
                View.HeaderStateLocked();
                View.MiddleAreaStateLocked();
            }
        }

        private void UpdateTimer()
        {
            // The countdown is rebuilt on each SetData call for the current cycle end; the earlier
            // subscription is dropped first so it is not subscribed a second time.
            if (_timer != null)
            {
                View.FramePulsate -= PulseChanging;
            }
            
            // The end time is captured once, so the lambda works out the time left against the
            // current UTC time on each call; for a cycle ending two hours from now it yields
            // 2:00:00 and then shrinks.
            var expireUtc = _clanChestsModel.CycleEndTimestampUtc.ToDateTime();
            _timer = new Countdown(() => expireUtc - DateTime.UtcNow, UpdateTimeLeft, OnTimerEnd);
            View.FramePulsate += PulseChanging;
        }

        private void UpdateTimeLeft(TimeSpan timeLeft)
        {
            var text = TimeFormatter.FormatTimeToEnd(timeLeft.Ticks, _pluralDayTextResolver);

            // The eligible and locked states use different format strings read from the view, and
            // both take the formatted time as {0}.
            string formattedText = _clanChestsModel.IsClanEligible
                ? View.ClaimTimerLeftText
                : View.TimerLeftText;
            
            View.UpdateTimerText(string.Format(formattedText, text));
        }

        /// <summary>
        /// Unsubscribing stops the per-frame Update calls once the cycle is over, and the timer
        /// line shows the view's calculating text until SetData runs again.
        /// </summary>
        private void OnTimerEnd()
        {
            View.FramePulsate -= PulseChanging;
            View.UpdateTimerText(View.CalculatingText);
        }

        private void PulseChanging(float time)
        {
            _timer.Update();
        }

        private void UpdateProgressBar()
        {
            var currentProgress = _clanChestsModel.TotalPoints;
            var maxProgress = _clanChestsModel.GetEligibleReward.FromClanPoints;
            // Points over the first eligible reward threshold: 1500 of 2000 gives 0.75; 2500 of
            // 2000 gives 1.25, which the next line clamps to 1.
            var progress = currentProgress / (float)maxProgress;

            View.UpdateProgressBar(progress < 1f ? progress : 1f);

            // Eligible clans keep whatever points text is already shown; only locked clans get the
            // current and required points joined by a slash.
            if (_clanChestsModel.IsClanEligible)
            {
                return;
            }

            View.UpdateProgressText(currentProgress.ToCommaSeparatedString() + "/" + maxProgress.ToCommaSeparatedString());
        }

        private void UpdateChest()
        {
            // The asset name within the chest's asset bundle depends on eligibility, so a change
            // in eligibility on the next SetData reloads the other image.
            var assetsName = _clanChestsModel.IsClanEligible ? "ChestUnLocked" : "ChestLocked";
            UpdateChestImage(assetsName);
        }

        private async void UpdateChestImage(string assetsName)
        {
            if (_currentChest == ClanChestsRewardChestModel.Empty)
            {
                Log.Info("Chests image can not be loaded, because _currentChest is Empty");
                return;
            }
            
            var stream = await _dynamicAssetsService.GetMediaAssetWithCache(_currentChest.AssetId, assetsName, _stopToken);
            if (stream == null || _stopToken.IsCancellationRequested)
            {
                return;
            }

            View.UpdateChestImage(stream);
        }
        
        /// <summary>
        /// The touch hook is added only after the show animation finishes. The tooltip container is
        /// ignored, so taps inside the tooltip don't cancel it. OnTouchCanceled undoes each step
        /// here in reverse.
        /// </summary>
        private async void OnInfoClicked()
        {
            InfoButtonClicked();
            ShowFadeAll();
            View.HideInfoButton();

            await View.ShowTooltip();

            if (_stopToken.IsCancellationRequested)
            {
                return;
            }

            _touchHook.AddIgnoredObjects(View.ToolTipContainer);
            _touchHook.Add();
        }

        private void OnTouchCanceled()
        {
            _touchHook.Remove();
            View.HideTooltip();
            View.ShowInfoButton();
            HideFadeAll();
        }

        /// <summary>
        /// Drops the frame and info subscriptions and the touch hook, then lets the base presenter
        /// finish disposing.
        /// </summary>
        protected override void OnViewDispose()
        {
            View.FramePulsate -= PulseChanging;
            View.InfoButtonClicked -= OnInfoClicked;

            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnTouchCanceled;
                _touchHook.Dispose();
            }

            base.OnViewDispose();
        }

        /// <summary>
        /// A static logger named after the presenter, shared by every instance.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanChestsLobbyPresenter));
    }
}
