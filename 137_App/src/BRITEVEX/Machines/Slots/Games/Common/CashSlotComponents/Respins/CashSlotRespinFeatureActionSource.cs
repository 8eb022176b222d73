// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins.CashSlotRespinFeatureActionSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins
{
    public partial class CashSlotRespinFeatureActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        /// <summary>
        /// Returns the default of AbstractIntervalAction for any view info and context.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction EachSpinSetFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext) => default;
        /// <summary>
        /// Public list property. OnInitialize does not fill it, so it stays null unless assigned
        /// through the setter.
        /// </summary>
        public virtual global::System.Collections.Generic.IList<global::Monosyne.Scene.V3.AbstractNode> EmotionCoinsGrabSounds { get; set; }
        /// <summary>
        /// Returns the default of AbstractIntervalAction.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction EndSetFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext) => default;
        /// <summary>
        /// Filled by OnInitialize; before initialization it is null unless set through its public
        /// setter.
        /// </summary>
        public virtual global::Monosyne.Scene.V3.AbstractNode Explosion { get; set; }
        /// <summary>
        /// Returns the default of AbstractIntervalAction for any view DTO.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetWelcomeCoinGrabPopup(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto currentFeatureViewDto) => default;
        /// <summary>
        /// Empty body, and OnInitialize below does not call it.
        /// </summary>
        protected virtual void InitEmotionSounds(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext) { }
        /// <summary>
        /// Returns the default of AbstractIntervalAction.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction IntroSetAfterScatterMiniGameFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext) => default;
        /// <summary>The slot event dispatcher and the respins' messenger node (`explosion`), which 487's source searches from after this.</summary>
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext)
        {
            // Kept for derived classes through the protected property; it is null until
            // OnInitialize has run.
            SlotEventDispatcher = featureInitializeContext.EventDispatcher;
            // Looks up a ControlNode with BfSearch from the root scene, by the id
            // CashSlotConstants.ExplosionId. The result is kept in the AbstractNode-typed
            // Explosion property.
            Explosion = featureInitializeContext.RootScene.BfSearch<global::Monosyne.Scene.V3.ControlNode>(CashSlotConstants.ExplosionId);
        }
        /// <summary>
        /// Protected getter and setter; in this class only OnInitialize assigns it.
        /// </summary>
        protected global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; set; }
        /// <summary>
        /// Returns the default of AbstractIntervalAction.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction RecoverySetFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext) => default;
        /// <summary>
        /// Returns the default of AbstractIntervalAction for any flags and respin count.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction RespinIndicatorChangeText(bool isStart, int respinCount, bool allReelStoped) => default;
        /// <summary>
        /// Null until set.
        /// </summary>
        public virtual global::Monosyne.Scene.V3.AbstractNode TextBox { get; set; }
        /// <summary>
        /// Null until set.
        /// </summary>
        public virtual global::Monosyne.Scene.V3.AbstractNode TextContainer { get; set; }
        /// <summary>
        /// Returns the default of AbstractIntervalAction for any reel index.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction UpdateCounterByReel(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, int indexReel) => default;
        /// <summary>
        /// One Random per instance, made at construction; a caller can replace it through the
        /// setter.
        /// </summary>
        public virtual global::System.Random _random { get; set; } = new global::System.Random();
        /// <summary>
        /// Builds a new empty dictionary on each call, so the set functions above are registered
        /// under no name.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() => new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>>();
    }
}
