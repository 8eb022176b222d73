/*
 * Presents the jackpot wheel mini game. SetDataOnWheel labels every wedge of four circles and
 * chooses the wheel look. PrepareRotations finds the winning circle and builds tilt animators for
 * the first three circles, each aimed at its circle's winning wedge. StartRotations uses those
 * animators, so PrepareRotations must run before it. StartRotations starts the three circles on a
 * staggered schedule, waits for the spin and then plays either the main jackpot or the winning
 * wedge effect.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SagaJackpot.View.Interface;

namespace BRITEVEX.SagaJackpot.View.Presenter
{
    public class SagaJackpotWheelMiniGamePresenter : PresenterBase<ISagaJackpotWheelMiniGamePopup>
    {
        private readonly IDelayWrapper _delayWrapper;
        private SagaJackpotWheelTiltAnimator _wheelFirstCircleTiltAnimator;
        private SagaJackpotWheelTiltAnimator _wheelSecondCircleTiltAnimator;
        private SagaJackpotWheelTiltAnimator _wheelThirdCircleTiltAnimator;
        private CommunalJackpotWinCircleModel _winCircle;

        public SagaJackpotWheelMiniGamePresenter(PresenterParameters parameters, IDelayWrapper delayWrapper) : base(parameters)
        {
            _delayWrapper = delayWrapper;
        }

        public void SetDataOnWheel(CommunalJackpotMiniGameInfoModel miniGameModel)
        {
            // The view container is initialized before any wedge is populated.
            ViewContainer.Initialize();

            // Exactly four circles are read, so Circles must hold at least four entries.
            for (var circleId = 0; circleId < 4; circleId++)
            {
                for (var wedgeId = 0; wedgeId < miniGameModel.Circles[circleId].Wedges.Length; ++wedgeId)
                {
                    var amount = miniGameModel.GetRewardAmount(circleId, wedgeId);
                    // Amounts of zero or below get an empty label instead of a formatted number.
                    var amountText = amount > 0 ? CoinsShortFormatter.Format(amount, 0, 0, "") : string.Empty;

                    View.SetDataOnWedge(circleId, wedgeId, miniGameModel.GetWedgeType(circleId, wedgeId), amountText);
                }
            }

            View.SetWheelView(miniGameModel.GetWheelJackpotType());
        }

        public async Task<bool> StartRotations(CommunalJackpotWinCircleModel[] circles, CommunalJackpotWedgeType wedgeType)
        {
            // The circles start staggered: the second 600 after the first, the third 400 after
            // that, each with its sound; then 10000 passes before the outcome is judged, 11000 in
            // all.
            _wheelFirstCircleTiltAnimator.Animate(false);
            await _delayWrapper.Delay(600);
            _wheelSecondCircleTiltAnimator.Animate(false);
            View.PlaySecondCircleSound();
            await _delayWrapper.Delay(400);
            _wheelThirdCircleTiltAnimator.Animate(false);
            View.PlayThirdCircleSound();
            await _delayWrapper.Delay(10000);

            // The fourth entry's Win flag alone marks the main jackpot, so circles needs at least
            // four entries.
            var isMainJackpot = circles[3].Win;
            var isPrizeOnWedge = IsPrizeOnWedge(wedgeType);

            if (isMainJackpot)
            {
                await _delayWrapper.Delay(450);
                View.AnimateMainJackpotWin(wedgeType);
                await _delayWrapper.Delay(1800);
            }
            else if (isPrizeOnWedge)
            {
                // Uses the winning circle stored by PrepareRotations. Jackpot wedge types without
                // a main jackpot win get no closing effect here.
                View.GlowWinWedge(_winCircle.CircleId);
                await _delayWrapper.Delay(1500);
            }

            // Always true; the result carries no outcome.
            return true;
        }

        public void PrepareRotations(CommunalJackpotWinCircleModel[] winCircles, CommunalJackpotWheelCircleModel[] wheelCircles)
        {
            // The first circle flagged Win is used; if none is flagged, no animators are created.
            _winCircle = winCircles.FirstOrDefault(c => c.Win);

            if (_winCircle == null)
                return;

            // Each circle's target angle comes from its own winning wedge id; the circles spin
            // clockwise, counterclockwise and clockwise in turn.
            var wheelAngle = SagaJackpotConfiguration.GetAbsoluteWedgeAngle(0, winCircles[0].WedgeId);
            _wheelFirstCircleTiltAnimator = new SagaJackpotWheelTiltAnimator(View.FramePulse, View.Circle1, 11.25f, wheelAngle, 8000, 1, 2000, 3000, WheelDirection.Clockwise);
            // True when this circle's id is not above the winning circle's id. For example, if the
            // winning id is 1, ids 0 and 1 give true and id 2 gives false. The value is captured
            // when the closure is created.
            var isFirstCircleWin = winCircles[0].CircleId <= _winCircle.CircleId;
            _wheelFirstCircleTiltAnimator.AnimationFinished += () => { View.RunFinalAnimations(isFirstCircleWin, 0, winCircles, wheelCircles); };
            // Only the first circle's animator drives the cursor.
            _wheelFirstCircleTiltAnimator.WheelUpdate += View.AnimateCursor;

            wheelAngle = SagaJackpotConfiguration.GetAbsoluteWedgeAngle(1, winCircles[1].WedgeId);
            _wheelSecondCircleTiltAnimator = new SagaJackpotWheelTiltAnimator(View.FramePulse, View.Circle2, 15, wheelAngle, 9000, 2, 2000, 3000, WheelDirection.CounterClockwise);
            var isSecondCircleWin = winCircles[1].CircleId <= _winCircle.CircleId;
            _wheelSecondCircleTiltAnimator.AnimationFinished += () => { View.RunFinalAnimations(isSecondCircleWin, 1, winCircles, wheelCircles); };

            wheelAngle = SagaJackpotConfiguration.GetAbsoluteWedgeAngle(2, winCircles[2].WedgeId);
            _wheelThirdCircleTiltAnimator = new SagaJackpotWheelTiltAnimator(View.FramePulse, View.Circle3, 22.5f, wheelAngle, 10000, 3, 2000, 3000, WheelDirection.Clockwise);
            var isThirdCircleWin = winCircles[2].CircleId <= _winCircle.CircleId;
            _wheelThirdCircleTiltAnimator.AnimationFinished += () => { View.RunFinalAnimations(isThirdCircleWin, 2, winCircles, wheelCircles); };
        }

        public void TurnOffSound()
        {
            View.TurnOffSound();
        }

        private bool IsPrizeOnWedge(CommunalJackpotWedgeType wedgeType)
        {
            // True for every wedge type except the two jackpot kinds, which are handled as the
            // main jackpot instead.
            return wedgeType != CommunalJackpotWedgeType.LionmingoJackpot && wedgeType != CommunalJackpotWedgeType.WolfingoJackpot;
        }

        protected override void OnViewDispose()
        {
            // The cursor handler is removed only while the view still exists; then all three
            // animators are disposed and cleared.
            if (_wheelFirstCircleTiltAnimator != null && View != null)
            {
                _wheelFirstCircleTiltAnimator.WheelUpdate -= View.AnimateCursor;
            }

            _wheelFirstCircleTiltAnimator.DisposeIfNotNull();
            _wheelSecondCircleTiltAnimator.DisposeIfNotNull();
            _wheelThirdCircleTiltAnimator.DisposeIfNotNull();
            _wheelFirstCircleTiltAnimator = null;
            _wheelSecondCircleTiltAnimator = null;
            _wheelThirdCircleTiltAnimator = null;
        }
    }
}
