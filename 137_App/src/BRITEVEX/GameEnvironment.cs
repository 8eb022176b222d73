// Stand-in written from the program's callers: BRITEVEX.GameEnvironment is used here but not held by this program.

namespace BRITEVEX
{
    public partial class GameEnvironment
    {
        public static dynamic ActionPlanBuilder { get; set; }
        public static global::BRITEVEX.ReelsEngine.IReelsIconsObject AnimIconRenderObject { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator AnticipatorActivator { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator FeatureActivator { get; set; }
        public static global::ReelsEngine.IReelSoundModel FreeSpinSoundModel { get; set; }
        public static global::ReelsEngine.BaseGame.Config.IGameConfig GameConfig { get; set; }
        public virtual global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.Config.IGameConfig> GameConfigs { get; set; }
        public static dynamic GameStateMachine { get; set; }
        public static T GetActionPlanBuilder<T>() => default;
        public static global::ReelsEngine.IIconModel IconModel { get; set; }
        public static dynamic IconRenderObject { get; set; }
        public static global::Monosyne.Scene.V3.ContainerNode Icons { get; set; }
        public static dynamic LineModel { get; set; }
        public static global::BRITEVEX.ReelsEngine.IReelsLinesObject LineRenderObject { get; set; }
        public virtual global::BRITEVEX.Contracts.Slots.IFreeSpinIndicator PrimaryFreeSpinIndicator { get; set; }
        public static dynamic ReelConfig { get; set; }
        public static global::ReelsEngine.ReelEngine ReelEngine { get; set; }
        public static dynamic RegularSpinSoundModel { get; set; }
        public static dynamic ResponseHolder { get; set; }
        public static dynamic RootScene { get; set; }
        public virtual global::BRITEVEX.Contracts.Slots.IFreeSpinIndicator SecondaryFreeSpinIndicator { get; set; }
        public static dynamic SlotEventDispatcher { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider SlotState { get; set; }
        public static global::Monosyne.Scene.V3.AbstractNode Sounds { get; set; }
        public static global::BRITEVEX.Machines.UI.TickableObject TickableObject { get; set; }
        public static global::ReelsEngine.IReelAnimationActivator WildActivator { get; set; }
    }
}
