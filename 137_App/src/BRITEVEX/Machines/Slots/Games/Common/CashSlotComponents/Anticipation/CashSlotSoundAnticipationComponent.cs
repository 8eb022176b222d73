// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.CashSlotSoundAnticipationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public partial class CashSlotSoundAnticipationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// Plain settable flag; with no initializer it stays false until a caller sets it.
        /// </summary>
        public bool OnlyForIndependentMode { get; set; }
        public CashSlotSoundAnticipationComponent() { }
        /// <summary>
        /// Constructor for the container, taking the animation player, multi-engine reel engine,
        /// independent reel event system and main art engine components; its body is empty.
        /// </summary>
        public CashSlotSoundAnticipationComponent(global::BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayerComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent multiEngineReelEngineComponent, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.MultiIndependentReelEngineEventSystemComponent independentReelEngineEventSystemComponent, global::BRITEVEX.Machines.SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngineComponent) { }
        /// <summary>
        /// Virtual, so a derived component supplies the field number; here it yields 0.
        /// </summary>
        protected virtual int GetActiveGameField() => default;
    }
}
