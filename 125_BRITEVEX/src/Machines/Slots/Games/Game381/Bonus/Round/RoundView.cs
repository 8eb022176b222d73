/*
 * View for a Game381 bonus round scene. OnInitialize collects item buttons, pin centers, animation
 * and sound nodes, and reads two durations from timer objects in the scene. DoBeforeShow formats
 * the prize pool and the total multiplier, then writes them into both the intro texts and the
 * prize pool and plank nodes in one parallel action. The public node fields are filled only in
 * OnInitialize and hold null before it runs.
 */
using Monosyne.Actions.Common;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using Monosyne.Ext;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus.Round
{
    public class RoundView : BonusViewBase
    {
        public AbstractNode[] ItemPinCenters;
        public ControlNode MultiplierFlyer;
        public ControlNode Plank;
        public ControlNode PrizePool;
        public AbstractNode TargetFlyPinCenter;
        public ControlNode BackgroundSound;
        public ControlNode ItemWinSound;
        public ControlNode ItemAnimationSound;
        public ControlNode FlyingMultiplierSound;
        public ControlNode PlankSound;
        public float MultiplierTimer;
        public float DimTimer;

        private AbstractNode _introTxtWin;
        private AbstractNode _introBigMultiplier;
        /// <summary>
        /// Format always receives 0, so the path is always "bonus/round0/scene.object".
        /// </summary>
        private readonly string _scenePath = string.Format(@"bonus/round{0}/scene.object", 0);
        /// <summary>
        /// Formats the prize pool amount in DoBeforeShow.
        /// </summary>
        private readonly RangeFormatContainer _container;
        protected override string ScenePath { get { return _scenePath; } }

        public RoundView(RangeFormatContainer container)
        {
            _container = container;
        }

        protected override void OnInitialize()
        {
            Items = Scene.GetAllChildByPattern<AbstractButtonNode>("item_{0}", 0).ToArrayOrSelf();
            ItemPinCenters = Scene.GetAllChildByPattern<AbstractNode>("pin_{0}", 0).ToArrayOrSelf();
            MultiplierFlyer = Scene.BfSearch<ControlNode>("fly_multiplier");
            TargetFlyPinCenter = Scene.BfSearch<AbstractNode>("pin_center");
            Plank = Scene.BfSearch<ControlNode>("plank_anim");
            PrizePool = Scene.BfSearch<ControlNode>("win_anim");
            BackgroundSound = Scene.BfSearch<ControlNode>("sound_bg");
            ItemWinSound = Scene.BfSearch<ControlNode>("sound_win");
            ItemAnimationSound = Scene.BfSearch<ControlNode>("sound_anim");
            FlyingMultiplierSound = Scene.BfSearch<ControlNode>("sound_fly");
            PlankSound = Scene.BfSearch<ControlNode>("sound_plank");
            
            // The duration is read from the "play" state of the "timer_multiplier" object.
            MultiplierTimer = new GetTimeFromTimerObjectCommand(Scene, "timer_multiplier", "play").GetCommandResult();

            // текст на тотал
            _introTxtWin = Scene.BfSearch<AbstractNode>("txt_win");
            _introBigMultiplier = Scene.BfSearch<AbstractNode>("txt_bigMultiplier");

            // The duration is read from the "play" state of the "timer" object.
            DimTimer = new GetTimeFromTimerObjectCommand(Scene, "timer", "play").GetCommandResult();
        }

        public override AbstractIntervalAction DoBeforeShow(BonusDtoBase bonusGameDto)
        {
            // A direct cast, so any other BonusDtoBase throws InvalidCastException.
            BonusDto dto = (BonusDto)bonusGameDto;
            string prizePool = _container.Format(dto.PrizePoolAmount);
            // The multiplier is prefixed with "x": a TotalMultiplier of 5 becomes "x5". The same
            // string goes to the intro multiplier text and the plank.
            string totalMultiplier = string.Format("x{0}", dto.TotalMultiplier);
            // All four text changes run together. The prize pool string appears in the intro win
            // text and the prize pool node, and the multiplier string appears in the big
            // multiplier text and the plank.
            return new ParallelInterval(
                new ChangeTextAction(prizePool, () => _introTxtWin, false),
                new ChangeTextAction(totalMultiplier, () => _introBigMultiplier, false),
                new ChangeTextAction(prizePool, () => PrizePool, false),
                new ChangeTextAction(totalMultiplier, () => Plank, false)
            );
        }
    }
}
