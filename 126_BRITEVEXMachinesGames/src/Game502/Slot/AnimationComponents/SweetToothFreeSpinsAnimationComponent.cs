/*
 * Drives the Sweet Tooth free-spin and respin animation flow by overriding the builders of the
 * data-driven free spins component and chaining series actions. Most transitions combine a
 * RepeatWin animation set, the CoinsGrabFeature intro set when that feature is available, and a
 * bonus-game step that publishes a configured event and enables the bottom panel. When the next
 * spin is a respin, StartRespin resets the repeat win panel, switches the progress cells,
 * publishes jackpot panel info and queues a zero manual win. AddConfiguration must run before
 * OnInitialize, which reads the configuration at once.
 */
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.AnimationActions;
using BRITEVEX.GameNRE.Model;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Core.Controllers.Infra.Events;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Machines.Games.Game502.Slot.AnimationComponents
{
    public class SweetToothFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        private const string AnimationStaticCoinGrabId = "static_CG";
        private const string NodeTemplate = "progress_cell_{0}";
        /// <summary>
        /// Inclusive upper bound of the cell loop, so the ids for 0 through 28 (29 ids) are tried.
        /// </summary>
        private const int maxNodes = 28;
        private readonly IEventBusService _eventBusService;

        private ISlotComponents502Configuration _configuration;
        /// <summary>
        /// Found once in OnInitialize; it stays null when no node has the configured id, and
        /// StartRespin checks for that.
        /// </summary>
        private ControlNode _repeatWinPanel;

        public SweetToothFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, IEventBusService eventBusService, ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Read before SetLazyAnimation so the lambda plays the bonus-game step and then the
            // action that was set before the replacement, or a zero-length empty action when there
            // was none.
            var initToFreeSpinRecoveryAction = StateMachine.InitToFreeSpinRecovery.Action;
            StateMachine.InitToFreeSpinRecovery.SetLazyAnimation(() =>
            new SeriesAction(BuildBonusGame(), initToFreeSpinRecoveryAction ?? new EmptyIntervalAction(0)));

            _repeatWinPanel = GameEnvironment.RootScene.FindById<ControlNode>(_configuration.RepeatWinNode);
        }

        public void AddConfiguration(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
        {
            // The bonus game starts first. RepeatWin is then updated without an availability
            // check, the coins grab intro plays only when its feature is available, and the base
            // transition runs last.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.Add(BuildBonusGame());
            builder.Add(FeaturesEventDto.GetAnimationById("RepeatWin", "Update Set"));
            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");
            builder.Add(base.BuildBeginFreeSpinToFreeSpin());

            return builder.Build();
        }

        protected override AbstractIntervalAction BuildStartSpinAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // A pending respin gets the respin prelude instead of the RepeatWin update, and in
            // both cases the base start-spin animation is appended after it.
            if (CurrentResponse.Respin.NextSpinWillBeRespin)
            {
                StartRespin(builder);
            }
            else
            {
                builder.AddSetIfFeatureAvailable("RepeatWin", "Update Set");
            }
            builder.Add(base.BuildStartSpinAnimation());
            return builder.Build();
        }

        /// <summary>
        /// The panel state, cell states and jackpot publish happen at once while the action is
        /// built, not when the series plays. Only the zero win event, which
        /// SweetToothCashSlotFaceliftBottomPanelComponent turns into a total win of 0, and the
        /// feature sets are queued. It returns the builder it was given.
        /// </summary>
        private ICompositeActionBuilder StartRespin(ICompositeActionBuilder builder)
        {
            if (_repeatWinPanel != null)
            {
                _repeatWinPanel.ToState(_configuration.AnimDefaultState);
            }
            ChangeAllNodesState(AnimationStaticCoinGrabId);
            _eventBusService.Publish("BRITEVEX.PersonalJackpots", "PersonalJackpots.AddAdditionalPanel", _configuration.JackpotPanelInfo);

            builder.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new ManualWinAmountEvent(0), true));
            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");
            builder.AddSetIfFeatureAvailable("RespinBackgroundSoundFeature", "RespinPlaySpinSoundFeature");
            builder.AddSetIfFeatureAvailable("Fast Cash", "sound_anim");
            return builder;
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Uses the same respin check as BuildStartSpinAnimation, so the immediate side effects
            // of StartRespin run on each call that builds for such a response.
            if (CurrentResponse.Respin.NextSpinWillBeRespin)
            {
                StartRespin(builder);
            }
            builder.Add(base.GetFeatureAnimationBeforeReelsStop());
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // The outer builder is the plain series builder, so the coins grab intro goes through
            // a separate feature-aware builder. Here the base animation comes first and the bonus
            // game last, the reverse of BuildBeginFreeSpinToFreeSpin.
            var builder = SeriesActionBuilder.CreateActionBuilder();

            builder.Add(base.GetFeatureAnimationBeforeWinLines());
            builder.Add(FeaturesEventDto.GetAnimationById("RepeatWin", "Update Set"));
            var tempBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            tempBuilder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");
            builder.Add(tempBuilder.Build());

            builder.Add(BuildBonusGame());

            return builder.Build();
        }

        protected override AbstractIntervalAction BuildInitToFreeSpinRecovery()
        {
            return FeaturesEventDto.GetAnimationById("RepeatWin", "Update Set");
        }

        protected override AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            return FeaturesEventDto.GetAnimationById("RepeatWin", "Reset Set");
        }

        private AbstractIntervalAction BuildBonusGame()
        {
            var compositeActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Wrapped in FuncIntervalAction so the publish happens when the series reaches this
            // step rather than at build time.
            compositeActionBuilder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple(_configuration.SweetToothStartBonusGameTopic, _configuration.SweetToothStartBonusGameEvent), true));

            compositeActionBuilder.Add(GetEnableBottomPanelAction());
            return compositeActionBuilder.Build();
        }

        private void ChangeAllNodesState(string state)
        {
            // Each call looks the ids up again and skips any id that is not in the scene.
            for (int i = 0; i <= maxNodes; i++)
            {
                var node = GameEnvironment.RootScene.FindById<ControlNode>(string.Format(NodeTemplate, i));
                if (node != null)
                {
                    node.ToState(state);
                }
            }
        }
    }
}
