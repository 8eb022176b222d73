/*
 * Builds the respin animations for a counter that is shown twice: once through the base class's
 * text box and explosion, and once through a right-hand copy that is looked up when the feature is
 * initialized. Every set writes the same respin count into both text boxes and moves both
 * explosions and the shared text container through named states. Recovery restores the count and
 * shows it. The end set clears both sides and then runs the lose popup alongside a delayed
 * container reset. Updates per reel do nothing, and indicator changes run both sides and the
 * container in parallel. OnInitialize must run before any set plays, because the lambdas read the
 * right-hand nodes only when each action executes.
 */
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Games.Game520.Slot.Popup;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    internal class GrandSumoCoinsGrabRespinFeatureActionSource : CashSlotRespinFeatureActionSource
    {
        private readonly ISlotComponents520Configuration _configuration;
        /// <summary>
        /// Set in OnInitialize. It stays null if the right explosion node is missing, because the
        /// search for it is chained with a null-conditional.
        /// </summary>
        private AbstractNode _textBoxRight;
        private ControlNode _explosionRight;

        public GrandSumoCoinsGrabRespinFeatureActionSource(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }


        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            var rootScene = featureInitializeContext.RootScene;
            _explosionRight = rootScene.BfSearch<ControlNode>(_configuration.ExplosionRightId);
            // The counter is searched only inside the right explosion node, so it must be a
            // descendant of that node.
            _textBoxRight = _explosionRight?.BfSearch<AbstractNode>(_configuration.CounterRightId);
        }

        protected override AbstractIntervalAction RecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // The cast throws InvalidCastException if the current view dto is not a
            // CashSlotRespinFeatureModelDto.
            var featureViewDto = (CashSlotRespinFeatureModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            actionBuilder.Add(new ChangeTextAction(featureViewDto.RespinCount.ToString(), () => TextBox, true));
            actionBuilder.Add(new ChangeStateAction("show", () => Explosion.StateMachine, false));

            actionBuilder.Add(new ChangeTextAction(featureViewDto.RespinCount.ToString(), () => _textBoxRight, true));
            actionBuilder.Add(new ChangeStateAction("show", () => _explosionRight.StateMachine, false));

            // A count of exactly 1 picks the singular "rs_one" state. Every other value, including
            // 0, picks "rs_many".
            if (featureViewDto.RespinCount != 1)
            {
                actionBuilder.Add(new ChangeStateAction("rs_many", () => TextContainer.StateMachine, false));
            }
            else
            {
                actionBuilder.Add(new ChangeStateAction("rs_one", () => TextContainer.StateMachine, false));
            }
            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // Steps run in order: both texts are cleared, both explosions return to "default", and
            // the container plays "rs_finish". The lose popup then runs in parallel with a 200
            // wait, after which the container is reset to "default".
            return new SeriesAction(
                new ChangeTextAction(string.Empty, () => TextBox, true),
                new ChangeStateAction("default", () => Explosion.StateMachine, false),
                new ChangeTextAction(string.Empty, () => _textBoxRight, true),
                new ChangeStateAction("default", () => _explosionRight.StateMachine, false),
                new ChangeStateAction("rs_finish", () => TextContainer.StateMachine, false),
                new ParallelInterval(
                    new ShowPopupAction("ShowLoseCoinGrabPopupEvent", SlotEventDispatcher, new ReelsJackpotShowPopupEventInfo(-1,0.0),true),
                    new SeriesAction(
                        new EmptyIntervalAction(200),
                        new ChangeStateAction("default", () => TextContainer.StateMachine, false)
                        )));
        }

        protected override AbstractIntervalAction UpdateCounterByReel(IFeatureBuilderViewInfo featureBuilderViewInfo, int indexReel)
        {
            // This returns a zero-length action, so a reel stopping adds no counter animation of
            // its own. The counter changes only through RespinIndicatorChangeText.
            return new EmptyIntervalAction(0);
        }



        protected override AbstractIntervalAction RespinIndicatorChangeText(bool isStart, int respinCount, bool allReelStoped)
        {
            // The explosion waits on "salute" before "show" only when the spin is not the start,
            // not all reels have stopped, and the count is exactly 3. For example, isStart false,
            // allReelStoped false and respinCount 3 gives the salute; a respinCount of 2 in the
            // same state shows directly.
            var first = new SeriesAction(
                new ChangeTextAction(respinCount.ToString(), () => TextBox, true),
                isStart || allReelStoped || respinCount != 3 ?
                        (AbstractIntervalAction)new ChangeStateAction("show", () => Explosion.StateMachine, false)
                    : new WaitAndChangeStateAction("salute", "show", Explosion, true));

            // This mirrors the left branch on the right text box and explosion, with the same
            // condition, so both sides stay in step.
            var second = new SeriesAction(
                new ChangeTextAction(respinCount.ToString(), () => _textBoxRight, true),
                isStart || allReelStoped || respinCount != 3 ?
                         (AbstractIntervalAction)new ChangeStateAction("show", () => _explosionRight.StateMachine, false)
                    : new WaitAndChangeStateAction("salute", "show", _explosionRight, true));

            // This uses the same singular and plural rule as recovery: a count of 1 gives
            // "rs_one", and any other count gives "rs_many".
            var third = new ChangeStateAction(respinCount == 1 ? "rs_one" : "rs_many", () => TextContainer.StateMachine, false);
            return new ParallelInterval(first, second, third);
        }


        protected override AbstractIntervalAction GetWelcomeCoinGrabPopup(IFeatureViewDto currentFeatureViewDto)
        {
            // The cast needs the data builder to have produced a GrandSumoRespinFeatureModelDto,
            // which supplies the super multi coin grab flag for the welcome popup.
            var gameFeatureViewDto = (GrandSumoRespinFeatureModelDto) currentFeatureViewDto;
            return new ShowPopupAction("ShowWelcomeCoinGrabPopupEvent", SlotEventDispatcher, new GrandSumoCoinGrabWelcomePopupInfo(gameFeatureViewDto.IsSuperMultiCoinGrab), true);
        }
    }
}
