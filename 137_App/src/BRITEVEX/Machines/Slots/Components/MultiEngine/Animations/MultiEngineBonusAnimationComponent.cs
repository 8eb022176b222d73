// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.Animations.MultiEngineBonusAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.Animations
{
    public partial class MultiEngineBonusAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>The sound model of regular spins (auto spins use the free-spin sounds).</summary>
        public virtual global::ReelsEngine.IReelSoundModel GetRegularSoundModel() =>
            !GameEnvironment.SlotState.IsAutospins ? GameEnvironment.RegularSpinSoundModel : GameEnvironment.FreeSpinSoundModel;

        /// <summary>
        /// CreateBonusAnimation takes an action plan builder and a spin response. As written, it
        /// and CreateSlotStopAction return the default value whatever they get, so a caller gets an
        /// action from them only through a subclass override.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction CreateBonusAnimation(global::Monosyne.Actions.Interval.BaseActionPlanBuilder apb, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx r) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction CreateSlotStopAction(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx r) => default;
        /// <summary>
        /// The constructor stores each of its six multi-engine components in the readonly field of
        /// the same role, one to one. It checks none of them for null, so a null argument only
        /// shows up when a member uses that field.
        /// </summary>
        public MultiEngineBonusAnimationComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent reelEngineComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineModelComponent lineModelComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineRendererComponent lineRendererComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent responseHolder)
        {
            // Each assignment is independent of the others, so their order can change without
            // effect.
            ConfigComponent = configComponent;
            ReelEngineComponent = reelEngineComponent;
            AnticipatorActivatorComponent = anticipatorActivatorComponent;
            LineModelComponent = lineModelComponent;
            LineRendererComponent = lineRendererComponent;
            ResponseHolder = responseHolder;
        }

        /// <summary>
        /// These fields are readonly, so they are fixed once the constructor returns and no
        /// subclass can reassign them. They are protected, so overrides of the virtual builders
        /// reach the reel config, reel engine, anticipator activator, line model, line renderer and
        /// response holder through them.
        /// </summary>
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent ReelEngineComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase AnticipatorActivatorComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineModelComponent LineModelComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineRendererComponent LineRendererComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent ResponseHolder;
    }
}
