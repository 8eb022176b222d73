// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.Animations.MultiEngineFreeSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.Animations
{
    public partial class MultiEngineFreeSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// BuildFreeSpinLineAction receives the spin response together with a spin config. As
        /// written it returns the default value, so a free-spin line action exists only if a
        /// subclass overrides it.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction BuildFreeSpinLineAction(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response, global::ReelsEngine.BaseGame.Config.ISpinConfig spinConfig) => default;
        /// <summary>
        /// CreateScatterAnimation has the same shape as the bonus component's CreateBonusAnimation:
        /// an action plan builder and the response in, the default value out unless overridden.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction CreateScatterAnimation(global::Monosyne.Actions.Interval.BaseActionPlanBuilder apb, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) => default;
        /// <summary>
        /// CreateSlotStopAnimation and CreateStartSpinAnimation take a reel sound model and a
        /// function from an int to a spin config, so the config can differ by that int.
        /// GetRegularSoundModel below gives a sound model of the kind they take, and both return
        /// the default value as written.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction CreateSlotStopAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx r, global::ReelsEngine.IReelSoundModel soundModel, global::System.Func<int, global::ReelsEngine.BaseGame.Config.ISpinConfig> spinCfgSelector) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction CreateStartSpinAnimation(global::ReelsEngine.IReelSoundModel soundModel, global::System.Func<int, global::ReelsEngine.BaseGame.Config.ISpinConfig> spinCfgSelector) => default;
        /// <summary>The sound model of regular spins (auto spins use the free-spin sounds).</summary>
        public virtual global::ReelsEngine.IReelSoundModel GetRegularSoundModel() =>
            !GameEnvironment.SlotState.IsAutospins ? GameEnvironment.RegularSpinSoundModel : GameEnvironment.FreeSpinSoundModel;
        /// <summary>
        /// The constructor takes the same six components as the bonus animation component and
        /// stores each, unchecked, in the readonly field of its role. A null argument therefore
        /// fails only later, where an override uses the field.
        /// </summary>
        public MultiEngineFreeSpinAnimationComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent reelEngineComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineModelComponent lineModelComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineRendererComponent lineRendererComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent responseHolder)
        {
            ConfigComponent = configComponent;
            ReelEngineComponent = reelEngineComponent;
            AnticipatorActivatorComponent = anticipatorActivatorComponent;
            LineModelComponent = lineModelComponent;
            LineRendererComponent = lineRendererComponent;
            ResponseHolder = responseHolder;
        }

        /// <summary>
        /// These protected readonly fields are set once by the constructor, and they are how
        /// subclasses reach the components. They cannot be reassigned afterwards, even by a
        /// subclass.
        /// </summary>
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent ConfigComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent ReelEngineComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase AnticipatorActivatorComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineModelComponent LineModelComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineRendererComponent LineRendererComponent;
        protected readonly global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent ResponseHolder;
    }
}
