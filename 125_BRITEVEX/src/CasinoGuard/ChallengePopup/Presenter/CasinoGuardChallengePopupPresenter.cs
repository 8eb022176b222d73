/*
 * Runs the shared lifecycle of a challenge popup on top of a view of type TPresenter. PreparePopup
 * fills the view with dialog lines, coin prize text, reward icons, the background sound player and
 * an optional background image. After that, view events drive the flow: PopupOpened starts the
 * opening animation and sound, and BubbleSpeechFinished hides the characters, shows rewards and
 * then arms closing. Only after that does a PopupClosing from the view raise Closing. Subclasses
 * supply the animations and the closing condition through the abstract hooks, and view disposal
 * detaches every handler and cancels PopupToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.Sound;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Controls.V3.Factory;
using XLog;
using Logger = XLog.Logger;

using System;
using System.Collections.Generic;
using System.Linq;

using BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface;
using BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Model;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.ChallengePopup.Presenter
{
    /// <summary>
    /// TPresenter is the view type reached through View, and it must raise BubbleSpeechFinished,
    /// PopupOpened and PopupClosing for the flow to advance.
    /// </summary>
    public abstract class CasinoGuardChallengePopupPresenter<TPresenter>
        : PresenterBase<TPresenter>,
          ICasinoGuardChallengePopupPresenter
        where TPresenter : class, ICasinoGuardFlowPopup
    {
        /// <summary>
        /// The image url may be null or empty, and then PreparePopup leaves the background unset.
        /// </summary>
        private readonly string _backgroundImageUrl;
        private readonly string _backgroundSoundUrl;

        private readonly IStreamSoundPlayerProvider _soundPlayerProvider;
        private readonly IWebImageNodeProvider _webImageNodeProvider;
        private readonly ICasinoGuardSettings _casinoGuardSettings;

        /// <summary>
        /// Cancelled only in OnViewDispose, and subclasses observe it through PopupToken.
        /// </summary>
        private readonly CancellationTokenSource _popupCts;

        /// <summary>
        /// Not readonly: SetFallbackDialogLines may replace the array, and
        /// FormatDialogLinesWithTime rewrites its entries in place.
        /// </summary>
        private string[] _dialogLines;
        /// <summary>
        /// Holds a player built from the same url until PreparePopup awaits the provider's player,
        /// so Play, Stop and Dispose always have an object to act on, even if the view opens first.
        /// </summary>
        private IStreamSoundPlayer _soundPlayer;

        private readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardChallengePopupPresenter");

        protected CasinoGuardChallengePopupPresenter(
            PresenterParameters parameters,
            CasinoGuardAssetModel assetModel,
            IStreamSoundPlayerProvider soundPlayerProvider,
            IWebImageNodeProvider webImageNodeProvider,
            ICasinoGuardSettings casinoGuardSettings)
            : base(parameters)
        {
            _backgroundImageUrl = assetModel.BackgroundImageUrl;
            _backgroundSoundUrl = assetModel.BackgroundSoundUrl;
            _dialogLines = assetModel.DialogLines;

            _soundPlayerProvider = soundPlayerProvider;
            _webImageNodeProvider = webImageNodeProvider;
            _casinoGuardSettings = casinoGuardSettings;

            _soundPlayer = new NullStreamSoundPlayer(assetModel.BackgroundSoundUrl);
            _popupCts = new CancellationTokenSource();

            // Both subscriptions are removed again in OnViewDispose; PopupClosing is subscribed
            // later, in OnFinishBubbleSpeech.
            View.BubbleSpeechFinished += OnFinishBubbleSpeech;
            View.PopupOpened += OnPopupOpened;
        }

        /// <summary>
        /// The empty default delegate lets OnPopupClosing raise Closing without a null check when
        /// nobody is subscribed.
        /// </summary>
        public event Action Closing = () => { };

        protected CancellationToken PopupToken => _popupCts.Token;

        protected abstract string FallbackDialogLine { get; }

        /// <summary>
        /// The steps run in order: fallback text, time formatting, view setup, sound, then image.
        /// The token is checked after each await, so a cancellation during a download stops the
        /// method before it touches the view again.
        /// </summary>
        public async Task PreparePopup(CasinoGuardRewardModel[] rewards, List<AbstractNode> icons, int timeLeftSec, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            SetFallbackDialogLines();
            // Runs after the fallback, so a fallback line is also formatted with the remaining
            // time.
            FormatDialogLinesWithTime(timeLeftSec);

            // Keeps the log readable when there are no lines; after the fallback step this branch
            // is reached only if FallbackDialogLine itself gave an empty array, which it cannot,
            // so "is empty" is logged only in that theoretical case.
            var dialogs = _dialogLines.Length > 0 ? string.Join(",", _dialogLines) : "is empty";
            Log.Info($"Assets: bg image url {_backgroundImageUrl}, bg sound url {_backgroundSoundUrl}, dialogs {dialogs}");

            View.SetDialogLines(_dialogLines);
            View.SetCoinPrize(rewards.GetCoinPrizeText());
            View.AddRewardIcons(icons);

            _soundPlayer = await _soundPlayerProvider.GetPlayer(_backgroundSoundUrl, cancellationToken);
            cancellationToken.ThrowIfCancellationRequested();

            if (!string.IsNullOrEmpty(_backgroundImageUrl))
            {
                var image = await _webImageNodeProvider
                    .GetNodeWithImage(_backgroundImageUrl, cancellationToken, TimeSpan.FromSeconds(_casinoGuardSettings.DownloadTimeoutSec));
                cancellationToken.ThrowIfCancellationRequested();

                View.SetBackground(image);
            }
        }

        /// <summary>
        /// Only detaches PopupClosing, so later closing signals from the view no longer raise
        /// Closing; touch handling in the view is not changed here.
        /// </summary>
        public void DisableTouches()
        {
            View.PopupClosing -= OnPopupClosing;
        }

        /// <summary>
        /// The closing animation finishes before the sound stops and the view is closed.
        /// </summary>
        public async Task ClosePopup()
        {
            await ClosingAnimation();
            _soundPlayer.Stop();
            View.ClosePopup();
        }

        protected abstract void OpeningAnimation();
        protected abstract Task ShowRewards();
        protected abstract void SetClosingCondition();
        protected abstract Task ClosingAnimation();
        protected abstract void HideCharacters();

        protected override void OnViewDispose()
        {
            View.BubbleSpeechFinished -= OnFinishBubbleSpeech;
            View.PopupOpened -= OnPopupOpened;
            View.PopupClosing -= OnPopupClosing;

            // The player is disposed before the token is cancelled, so a reward flow still
            // awaiting will find the token cancelled only after the player is gone.
            _soundPlayer.Dispose();

            _popupCts.Cancel();
            base.OnViewDispose();
        }

        private void SetFallbackDialogLines()
        {
            // An empty array becomes a one-element array holding the subclass's fallback line, so
            // the view always receives at least one line.
            if (_dialogLines.Length == 0)
            {
                _dialogLines = new[] {FallbackDialogLine};
            }
        }

        private void FormatDialogLinesWithTime(int timeLeftSec)
        {
            // A time of zero or less leaves the lines unformatted; for example, 0 skips the loop
            // entirely.
            if (timeLeftSec > 0)
            {
                for (var i = 0; i < _dialogLines.Length; i++)
                {
                    _dialogLines[i] = timeLeftSec.GetTimerTextFromSec(_dialogLines[i]);
                    Log.Info($"Dialog line #{i} = {_dialogLines[i]}");
                }
            }
        }

        /// <summary>
        /// Event handlers must be async void, so a cancellation is caught and logged here; any
        /// other exception leaves the method unhandled.
        /// </summary>
        private async void OnFinishBubbleSpeech()
        {
            try
            {
                HideCharacters();
                await ShowRewards();
                // A dispose that happens while ShowRewards is awaited cancels the token, and this
                // throw stops the closing condition from being armed.
                PopupToken.ThrowIfCancellationRequested();
                // Subscribing only here means closing signals raised before the rewards are shown
                // are ignored.
                View.PopupClosing += OnPopupClosing; 
                SetClosingCondition();
            }
            catch (OperationCanceledException error)
            {
                Log.Info($"Popup showing cancelled, stack trace = {error.StackTrace}");
            }
        }

        private void OnPopupOpened()
        {
            // One-shot: a repeated PopupOpened does not replay the animation or restart the sound.
            View.PopupOpened -= OnPopupOpened;
            OpeningAnimation();
            // Plays once, without looping.
            _soundPlayer.Play(false);
        }

        private void OnPopupClosing()
        {
            // Unsubscribing before raising means each subscription produces at most one Closing.
            View.PopupClosing -= OnPopupClosing;
            Closing();
        }
    }
}
