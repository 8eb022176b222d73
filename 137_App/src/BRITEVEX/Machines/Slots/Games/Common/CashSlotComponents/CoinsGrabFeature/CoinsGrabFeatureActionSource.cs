// Written from the program's callers (CoinsGrabFeatureSet, the cash slots' coin-grab action sources of 487, 493, 502, 520): the
// coin-grab feature's action source, which no file holds; a machine overrides its hooks. First cut: the hooks play nothing.
// Its initialization keeps the context's scene, publisher and dispatcher (487's source reads them after it).

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature
{
    public partial class CoinsGrabFeatureActionSource : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase
    {
        /// <summary>
        /// Leaves IsJackpotDelayed false, the default of bool; the other constructor sets it.
        /// </summary>
        public CoinsGrabFeatureActionSource() { }
        /// <summary>
        /// Hook for adding the coin grab's total to the win; it returns null unless a machine
        /// overrides it.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction AddTotalWinAmount(global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.CoinsGrabFeatureDto dto, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.JackpotWin jackpotWin) => default;
        /// <summary>
        /// DelayPersonalJackpotsCoinsGrabActionSource passes its own isJackpotDelayed, false by
        /// default, through here.
        /// </summary>
        public CoinsGrabFeatureActionSource(bool isJackpotDelayed) { IsJackpotDelayed = isJackpotDelayed; }
        /// <summary>The random source the machines' action sources pick their sounds and nodes with.</summary>
        protected global::System.Random Random { get; } = new global::System.Random();
        /// <summary>
        /// Set by OnInitialize from the initialize context, so it is null before initialization;
        /// being public and virtual, a machine may also assign or override it.
        /// </summary>
        public virtual global::EventBus.IEventBusPublisher EventBusPublisher { get; set; }
        /// <summary>
        /// Dynamic, so member access on it is bound at run time and a missing member fails only
        /// when reached.
        /// </summary>
        public virtual dynamic Explosion { get; set; }
        /// <summary>
        /// Builds a new, empty map from set name to action factory on each call, so this class adds
        /// no animation sets; a machine's override fills its own.
        /// </summary>
        protected override global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets() => new global::System.Collections.Generic.Dictionary<string, global::System.Func<global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, global::Monosyne.Actions.Interval.AbstractIntervalAction>>();
        /// <summary>
        /// Takes the holder node, resource, both contexts, the DTO and the jackpot win; it returns
        /// null here, so the end animation comes only from a machine's override.
        /// </summary>
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetCoinGrabEndAnimation(global::Monosyne.Scene.V3.ContainerNode holder, global::BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.ResourceReference resourceInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.CoinsGrabFeatureDto dto, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.JackpotWin jackpotWin) => default;
        /// <summary>
        /// Returns 0 whatever amount is passed; a machine's override decides the amount.
        /// </summary>
        protected virtual double GetDelayedJackpotWinAmount(double delayedJackpotWinAmount) => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.SeriesActionBuilder GetFlashBuilder(global::Monosyne.Scene.V3.ContainerNode finishScene, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo dtoAnimationIcon) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFlowPayAnimation(global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.JackpotWin jackpotWin, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.CoinsGrabFeatureDto dto, global::Monosyne.Scene.V3.ContainerNode finishScene) => default;
        /// <summary>
        /// Returns 0 unless overridden, whatever the DTO holds.
        /// </summary>
        protected virtual int GetGrandJackpotId(global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.CoinsGrabFeatureDto dto) => default;
        /// <summary>
        /// Public overload taking a dynamic icon; a call with a ReelLinePositionIconInfo and a
        /// ScatterBucksWinInfos picks the protected two-argument overload instead, and both return
        /// null here.
        /// </summary>
        public virtual string GetNameByPosition(dynamic icon) => default;
        protected virtual string GetNameByPosition(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo iconInfo, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.ScatterBucksWinInfos winInfos) => default;
        /// <summary>
        /// Its return and prize pool amount are dynamic, so a caller's use of the result binds at
        /// run time; it returns null unless overridden.
        /// </summary>
        public virtual dynamic GrandJackpotWinFlow(double grandJackpotWinAmount, dynamic prizePoolAmount, global::Monosyne.Scene.V3.TextRendererNode winAmountText, int grandJackpotId) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction HideTextRespinCompleted(global::Monosyne.Scene.V3.AbstractNode winAmountText, global::Monosyne.Scene.V3.ControlNode textContainer) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction HideWinAmountPanel() => default;
        /// <summary>
        /// Unlike the other action hooks it returns a non-null EmptyIntervalAction rather than
        /// null, so an intro built from it is an action that does nothing.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction IntroSetFunc(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext) => new global::Monosyne.Actions.Interval.EmptyIntervalAction();
        public virtual bool IsJackpotDelayed { get; set; }
        public virtual dynamic MultipliersIds { get; set; }
        /// <summary>The machine's scene, bus publisher and slot event dispatcher, which the machines' sources read after this.</summary>
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext featureInitializeContext)
        {
            // Copied so later hooks read them without the context; each assignment goes through a
            // virtual setter, so a machine's override of the property receives the value.
            RootScene = featureInitializeContext.RootScene;
            EventBusPublisher = featureInitializeContext.EventBusPublisher;
            SlotEventDispatcher = featureInitializeContext.EventDispatcher;
        }
        /// <summary>
        /// wasCompleted defaults to false, so a call without it counts as not completed; it returns
        /// null unless overridden.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction RespinIndicatorComplete(bool wasCompleted = false) => default;
        public virtual global::Monosyne.Scene.V3.ContainerNode RootScene { get; set; }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction SetLogoBaseGameState(string state) => default;
        public virtual dynamic ShowCashLinkAnimation(global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.CoinsGrabFeatureDto dto, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.JackpotWin jackpotWin) => default;
        public virtual dynamic ShowCoingrabEndPopupAnimation(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.CoinsGrabFeatureDto dto, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.JackpotWin jackpotWin) => default;
        /// <summary>
        /// The total win comes in as a double apart from the DTO; it returns null unless
        /// overridden.
        /// </summary>
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction ShowEndPopupAction(double totalWinAmount, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo featureBuilderViewInfo, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto dto) => default;
        /// <summary>
        /// prizePoolText is passed by ref so an override can change the caller's amount; here it
        /// stays as passed and null is returned.
        /// </summary>
        public virtual dynamic ShowOtherJackpotPopups(dynamic dto, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, global::Monosyne.Scene.V3.TextRendererNode winAmountText, dynamic winAmountContainer, ref double prizePoolText) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction ShowWinAmountPanel() => default;
        /// <summary>
        /// Set from the context's EventDispatcher in OnInitialize.
        /// </summary>
        public virtual global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; set; }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction StickyIconsAnimation(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext actionFeatureContext, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.CoinsGrabFeatureDto dto, global::Monosyne.Scene.V3.ControlNode finishScene) => default;
        /// <summary>
        /// TextBox and TextContainer are public settable nodes with no initializer, null until a
        /// machine assigns them.
        /// </summary>
        public virtual global::Monosyne.Scene.V3.AbstractNode TextBox { get; set; }
        public virtual global::Monosyne.Scene.V3.ControlNode TextContainer { get; set; }
        /// <summary>
        /// Dynamic return, null unless overridden.
        /// </summary>
        public virtual dynamic UpdateJackpotStageProgress() => default;
        public virtual dynamic UpdateTrillionaireWheelAction() => default;
        /// <summary>
        /// Dynamic, null until assigned.
        /// </summary>
        public virtual dynamic WinAmountContainer { get; set; }
    }
}
