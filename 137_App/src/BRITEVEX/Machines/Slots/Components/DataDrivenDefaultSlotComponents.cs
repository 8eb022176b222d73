// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.DataDrivenDefaultSlotComponents is used here but not held by this program.
// The data-driven set is the default set with the data-driven parts its callers (the multi-engine and feature-bet sets, the
// machines) replace, remove and configure in the places of the default ones: the game state machine, the divided icon model,
// the feature builder as the response analyzer (after the start-game config it reads: components get the start response in order), the end-of-bonus handler that reads the response, the data-driven spin, free-spin,
// bonus and scatter animations, the reel actions (their data, sources and animations) in the action plan builder's place, and
// the stub bet range as the IBetRange that the machines with bet ranges replace (as 265 and 519 append it themselves), the
// postponed emotion sounds in the emotions' place (the data-driven machines replace them: 370, 398, 400, 429, ...), and the
// jackpot component as the IJackpot and the view-context-driven frame pulse as the provider its feature builders take (as the
// data-driven feature matrix and its set append them), and the data-driven spin animation (its immediate stop), which 444, 466
// and 507 replace with their own.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class DataDrivenDefaultSlotComponents : global::BRITEVEX.Machines.Slots.Info.DefaultSlotComponents
    {
        public DataDrivenDefaultSlotComponents(global::BRITEVEX.Machines.Slots.ComponentFactory controllerContext, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext = null) : base(controllerContext, slotContext) { }

        protected override void Register()
        {
            base.Register();

            Replace(typeof(GameStateMachineComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenGameStateMachineComponent));
            Replace(typeof(IconModelComponent), typeof(DividedIconModelComponent));
            AppendAs(typeof(global::BRITEVEX.Machines.Slots.Games.Common.StartGameConfigComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig));
            AppendAs(typeof(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.Features.IAnalyzeResponse));
            Replace(typeof(Composite.EndBonusCompositeEventHandler), typeof(Composite.EndBonusCompositeResponseEventHandler));
            InsertInsteadOf(typeof(Animations.RegularSpinAnimationComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenRegularSpinAnimationComponentOld));
            InsertInsteadOf(typeof(Animations.FreespinAnimationComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenFreeSpinsAnimationComponent));
            InsertInsteadOf(typeof(Animations.BonusAnimationComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenBonusAnimationComponent));
            InsertInsteadOf(typeof(Animations.ScatterAnimationComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenScatterAnimationComponent));
            InsertInsteadOf(typeof(ActionPlanBuilderComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent));
            Append(typeof(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionSourceComponent));
            Append(typeof(global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent));
            Append(typeof(global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenSpinAnimationComponent));
            Append(typeof(global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.StubBetRangeComponent));
            SetAliases(typeof(global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.StubBetRangeComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.IBetRange));
            Replace(typeof(EmotionsGameComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds.PostponedEmotionSoundsComponent));
            AppendAs(typeof(global::BRITEVEX.Machines.Networking.Components.JackpotComponent), typeof(global::BRITEVEX.Machines.Networking.Interfaces.IJackpot));
            AppendAs(typeof(global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.ViewContextDrivenFramePulseComponent), typeof(global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider));
        }
        public virtual int DefaultMultiEngineId { get; set; }
        public virtual dynamic GamePlayEvents { get; set; }
        public virtual int JackpotLineIndicationTimeSec { get; set; }
        public virtual dynamic ResourKeys { get; set; }
    }
}
