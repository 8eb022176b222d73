/*
 * Runs the wheel mini-game popup. It labels every wedge from the mini-game model, builds one
 * animator per spinning circle so that each stops on the wedge the result names, then plays the
 * spins in a staggered, timed sequence. PrepareRotations must run before StartRotations, since
 * StartRotations calls Animate on the animators built there. The first circle's animator also
 * moves the cursor through WheelUpdate, and each animator's AnimationFinished starts the view's
 * final animation for its circle. The fourth circle is never animated; its Win flag only decides
 * whether the jackpot-win animation plays.
 */
namespace BRITEVEX.AdventuresJackpot.View.Presenter
{
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using CommunalJackpot.API.Enum;
    using CommunalJackpot.API.Model;
    using Monosyne;
    using Monosyne.Ext;
    using Presenters.Presenter;
    using SF.Common.Time;
    using View.Interface;
    using SF.Common.Utils;

    public class AdventuresJackpotWheelMiniGamePresenter : PresenterBase<IAdventuresJackpotWheelMiniGamePopup>
    {
        private readonly IDelayWrapper _delayWrapper;
        /// <summary>
        /// These stay null until PrepareRotations finds a winning circle, and are set back to null
        /// on view dispose.
        /// </summary>
        private AdventuresJackpotWheelTiltAnimator _wheelFirstCircleTiltAnimator;
        private AdventuresJackpotWheelTiltAnimator _wheelSecondCircleTiltAnimator;
        private AdventuresJackpotWheelTiltAnimator _wheelThirdCircleTiltAnimator;
        /// <summary>
        /// First circle in the result with Win set; its CircleId marks how far the winning
        /// highlight reaches.
        /// </summary>
        private CommunalJackpotWinCircleModel _winCircle;

        public AdventuresJackpotWheelMiniGamePresenter(PresenterParameters parameters, IDelayWrapper delayWrapper) : base(parameters)
        {
            _delayWrapper = delayWrapper;
        }

        public void SetDataOnWheel(CommunalJackpotMiniGameInfoModel miniGameModel)
        {
            // The container is initialized before any wedge is written.
            ViewContainer.Initialize();

            // Expects at least four circles in the model, as IsModelValidForAdventuresJackpot
            // checks.
            for (var circleId = 0; circleId < AdventuresJackpotConfiguration.SupportedCirclesAmountOnWheel; circleId++)
            {
                for (var wedgeIndex = 0; wedgeIndex < miniGameModel.Circles[circleId].Wedges.Length; wedgeIndex++)
                {
                    var reward = miniGameModel.GetRewardAmount(circleId, wedgeIndex);
                    // A reward of 0 or less shows no amount text; a positive one uses the short
                    // coin format.
                    var formattedAmount = reward > 0 ? CoinsShortFormatter.Format(reward) : string.Empty;
                    View.SetDataOnWedge(circleId, wedgeIndex, miniGameModel.GetWedgeType(circleId, wedgeIndex), formattedAmount);
                }
            }
        }

        /// <summary>
        /// Timeline in milliseconds: circle 1 starts at 0, circle 2 at 600 and circle 3 at 1000.
        /// The 10000 ms wait resumes at 11000, when circle 3's rotation ends, after circle 1 ends
        /// at 8000 and circle 2 at 9600.
        /// </summary>
        public async Task<bool> StartRotations(CommunalJackpotWinCircleModel[] circles, CommunalJackpotWedgeType wedgeType)
        {
            _wheelFirstCircleTiltAnimator.Animate();
            await _delayWrapper.Delay(AdventuresJackpotConfiguration.SecondCircleRotationDelay, CancellationToken.None);

            _wheelSecondCircleTiltAnimator.Animate();
            View.PlaySecondCircleSound();
            await _delayWrapper.Delay(AdventuresJackpotConfiguration.ThirdCircleRotationDelay, CancellationToken.None);

            _wheelThirdCircleTiltAnimator.Animate();
            View.PlayThirdCircleSound();
            await _delayWrapper.Delay(AdventuresJackpotConfiguration.ThirdCircleRotationDuration, CancellationToken.None);

            // circles must hold at least four entries; index 3 is the fourth circle, whose Win
            // decides the jackpot path.
            var jackpotWin = circles[AdventuresJackpotConfiguration.FourthCircleIndex].Win;
            var prizeOnWedge = IsPrizeOnWedge(wedgeType);

            // On a jackpot win it waits 450 ms, plays the main win animation, then waits 1800 ms.
            // Otherwise a prize wedge glows the winning circle for 1500 ms, and a base multiplier
            // wedge adds no extra wait.
            if (jackpotWin)
            {
                await _delayWrapper.Delay(AdventuresJackpotConfiguration.ThirdGlowWedgeAnimationDuration, CancellationToken.None);
                View.AnimateMainJackpotWin(wedgeType);
                await _delayWrapper.Delay(AdventuresJackpotConfiguration.CompleteAnimationDuration, CancellationToken.None);
            }
            else if (prizeOnWedge)
            {
                View.GlowWinWedge(_winCircle.CircleId);
                await _delayWrapper.Delay(AdventuresJackpotConfiguration.CircleGlowAnimationDuration, CancellationToken.None);
            }

            // The result is always true once the sequence completes.
            return true;
        }

        public void PrepareRotations(CommunalJackpotWinCircleModel[] winCircles, CommunalJackpotWheelCircleModel[] wheelCircles)
        {
            // If no circle has Win set, no animators are built and StartRotations cannot run.
            _winCircle = winCircles.FirstOrDefault(c => c.Win);

            if (_winCircle == null)
            {
                return;
            }

            // Each destination is the stop angle of the result's wedge on that circle; wedge 0 on
            // the first circle, for example, stops at 258.75 degrees.
            float firstCircleAbsoluteAngle = AdventuresJackpotConfiguration.GetAbsoluteWedgeAngle(AdventuresJackpotConfiguration.FirstCircleIndex,
                                                                                                    winCircles[AdventuresJackpotConfiguration.FirstCircleIndex].WedgeId);
            // Tilt amplitude is half a wedge: 11.25, 15 and 22.5 degrees for the three circles.
            // The circles turn 1, 2 and 3 extra times over 8000, 9000 and 10000 ms, and the second
            // circle turns counterclockwise.
            _wheelFirstCircleTiltAnimator = new AdventuresJackpotWheelTiltAnimator(View.FramePulse,
                                                                                   View.Circle1,
                                                                                   AdventuresJackpotConfiguration.FirstWheelWedgeAngularSize / 2,
                                                                                   firstCircleAbsoluteAngle,
                                                                                   AdventuresJackpotConfiguration.FirstCircleRotationDuration,
                                                                                   AdventuresJackpotConfiguration.FirstCircleRotationsCount,
                                                                                   AdventuresJackpotConfiguration.AccelerationDuration,
                                                                                   AdventuresJackpotConfiguration.BrakingDuration,
                                                                                   WheelDirection.Clockwise);

            // Computed now and captured by the lambda. It is true when this circle's CircleId does
            // not exceed the winning circle's, so with CircleIds 0, 1, 2 and a win on CircleId 1,
            // the first two circles get true and the third false.
            var isFirstCircleWin = winCircles[AdventuresJackpotConfiguration.FirstCircleIndex].CircleId <= _winCircle.CircleId;
            _wheelFirstCircleTiltAnimator.AnimationFinished += () => View.RunFinalAnimations(isFirstCircleWin,
                                                                                             AdventuresJackpotConfiguration.FirstCircleIndex,
                                                                                             winCircles,
                                                                                             wheelCircles);

            // Only the first circle drives the cursor; this handler is removed again in
            // OnViewDispose.
            _wheelFirstCircleTiltAnimator.WheelUpdate += View.AnimateCursor;

            var secondCircleAbsoluteAngle = AdventuresJackpotConfiguration.GetAbsoluteWedgeAngle(AdventuresJackpotConfiguration.SecondCircleIndex,
                                                                                                  winCircles[AdventuresJackpotConfiguration.SecondCircleIndex].WedgeId);
            _wheelSecondCircleTiltAnimator = new AdventuresJackpotWheelTiltAnimator(View.FramePulse,
                                                                                    View.Circle2,
                                                                                    AdventuresJackpotConfiguration.SecondWheelWedgeAngularSize / 2,
                                                                                    secondCircleAbsoluteAngle,
                                                                                    AdventuresJackpotConfiguration.SecondCircleRotationDuration,
                                                                                    AdventuresJackpotConfiguration.SecondCircleRotationsCount,
                                                                                    AdventuresJackpotConfiguration.AccelerationDuration,
                                                                                    AdventuresJackpotConfiguration.BrakingDuration,
                                                                                    WheelDirection.CounterClockwise);

            var isSecondCircleWin = winCircles[AdventuresJackpotConfiguration.SecondCircleIndex].CircleId <= _winCircle.CircleId;
            _wheelSecondCircleTiltAnimator.AnimationFinished += () => View.RunFinalAnimations(isSecondCircleWin,
                                                                                              AdventuresJackpotConfiguration.SecondCircleIndex,
                                                                                              winCircles,
                                                                                              wheelCircles);

            var thirdCircleAbsoluteAngle = AdventuresJackpotConfiguration.GetAbsoluteWedgeAngle(AdventuresJackpotConfiguration.ThirdCircleIndex,
                                                                                                winCircles[AdventuresJackpotConfiguration.ThirdCircleIndex].WedgeId);
            _wheelThirdCircleTiltAnimator = new AdventuresJackpotWheelTiltAnimator(View.FramePulse,
                                                                                   View.Circle3,
                                                                                   AdventuresJackpotConfiguration.ThirdWheelWedgeAngularSize / 2,
                                                                                   thirdCircleAbsoluteAngle,
                                                                                   AdventuresJackpotConfiguration.ThirdCircleRotationDuration,
                                                                                   AdventuresJackpotConfiguration.ThirdCircleRotationsCount,
                                                                                   AdventuresJackpotConfiguration.AccelerationDuration,
                                                                                   AdventuresJackpotConfiguration.BrakingDuration,
                                                                                   WheelDirection.Clockwise);

            var isThirdCircleWin = winCircles[AdventuresJackpotConfiguration.ThirdCircleIndex].CircleId <= _winCircle.CircleId;
            _wheelThirdCircleTiltAnimator.AnimationFinished += () => View.RunFinalAnimations(isThirdCircleWin,
                                                                                             AdventuresJackpotConfiguration.ThirdCircleIndex,
                                                                                             winCircles,
                                                                                             wheelCircles);
        }

        public void SetWheelViewAccordingToPriority(int priority)
        {
            View.SetWheelView(priority);
        }

        public void TurnOffSound()
        {
            View.TurnOffSound();
        }

        /// <summary>
        /// Every wedge type except the two base multiplier types counts as a prize and triggers the
        /// wedge glow.
        /// </summary>
        private bool IsPrizeOnWedge(CommunalJackpotWedgeType wedgeType)
        {
            return wedgeType != CommunalJackpotWedgeType.BaseFrenzyMultiplier &&
                   wedgeType != CommunalJackpotWedgeType.BaseMultiplier;
        }

        protected override void OnViewDispose()
        {
            // The View check guards the unsubscribe, which needs View.AnimateCursor to build the
            // matching delegate.
            if (_wheelFirstCircleTiltAnimator != null && View != null)
            {
                _wheelFirstCircleTiltAnimator.WheelUpdate -= View.AnimateCursor;
            }

            // Disposing removes each animator's frame-pulse handler, so a spin still in progress
            // stops updating its node.
            _wheelFirstCircleTiltAnimator.DisposeIfNotNull();
            _wheelSecondCircleTiltAnimator.DisposeIfNotNull();
            _wheelThirdCircleTiltAnimator.DisposeIfNotNull();
            _wheelFirstCircleTiltAnimator = null;
            _wheelSecondCircleTiltAnimator = null;
            _wheelThirdCircleTiltAnimator = null;
        }
    }
}
