/*
 * Shows a popup with the player's ace-card challenge progress and completes once that popup is
 * closed. Initialization creates the popup, reads the collected-unique and configured ace counts
 * from the album model, writes them to the popup, and builds an animator whose callback pushes
 * each step's value into the popup. Starting shows the popup without waiting for it to close, then
 * animates the progress bar from 0 up to the collected fraction. Disposal releases both the popup
 * and the animator.
 */
using System;
using Core;
using Monosyne;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.NotificationPopups;
using XLog;

namespace BRITEVEX.SlotoCards.Controller
{
    public class AceChallengeProgressController : UIControllerWithResultBase<Unit>
    {
        /// <summary>
        /// Album model given at construction; it is only read for its two ace counts.
        /// </summary>
        private readonly AlbumModel _albumModel;
        private AceChallengeProgressPopup _popup;
        private ProgressAnimator _progressAnimator;
        /// <summary>
        /// Both counts are cached in OnInitialize, and OnStart later depends on them through
        /// CalcProgress.
        /// </summary>
        private int _userUniqueAceCount;
        private int _totalAceConfigCount;

        private const float AnimationTimeMs = 1000;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AceChallengeProgressController));

        public AceChallengeProgressController(AlbumModel albumModelWithNewAce, UIFactory uiFactory, IOverlayFactory overlayFactory)
            : base(uiFactory, overlayFactory)
        {
            _albumModel = albumModelWithNewAce;
        }

        protected override void OnInitialize()
        {
            _popup = UIFactory.CreateAndInitialize<AceChallengeProgressPopup>();
            _userUniqueAceCount = _albumModel.GetUserUniqueAceCardCount();
            _totalAceConfigCount = _albumModel.GetTotalAceCardConfigCount();
            _popup.UpdateCardsInfo(_userUniqueAceCount, _totalAceConfigCount);
            InitProgressAnimator();
        }

        private void InitProgressAnimator()
        {
            // The animator starts from 0 and advances on the popup's frame pulse, calling
            // UpdateAceChallengeProgress with each intermediate value.
            _progressAnimator = new ProgressAnimator(_popup.FramePulse, 0, UpdateAceChallengeProgress);
        }

        private void UpdateAceChallengeProgress(double progressValue)
        {
            _popup.UpdateProgress(progressValue);
        }

        /// <summary>
        /// This is async void and OnStart does not await it, so the animation runs while the popup
        /// is shown. The result is only set if the controller is still alive after the popup
        /// closes, since a stopped controller must not complete.
        /// </summary>
        private async void ShowPopup()
        {
            await ViewContext.Show<Unit, AbstractNode>(_popup, StopToken);
            if (!IsControllerAlive)
            {
                return;
            }

            Complete(Unit.Nothing);
        }

        protected override void OnStart()
        {
            ShowPopup();
            double progress = CalcProgress();
            UpdateProgressAnimation(progress);
        }

        private double CalcProgress()
        {
            // Guards the division below; with no configured aces the bar stays at 0 and a warning
            // is logged.
            if (_totalAceConfigCount == 0)
            {
                Log.Warn(LogCategory.Feature, "Warning config doesn't have ace cards.");
                return 0;
            }

            // Floating-point share of aces collected, for example 3 unique aces out of 12
            // configured gives 0.25.
            return (double) _userUniqueAceCount / _totalAceConfigCount;
        }

        private void UpdateProgressAnimation(double progressValue)
        {
            // Always animates from 0, not from any earlier value, to the computed fraction over
            // AnimationTimeMs.
            _progressAnimator.Animate(0, progressValue, AnimationTimeMs);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The null-conditional calls cover disposal when OnInitialize never created these
            // objects.
            _popup?.Dispose();
            _progressAnimator?.Dispose();
        }
    }
}
