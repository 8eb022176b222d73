// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.RainforestKingSpinSlotStopAction is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class RainforestKingSpinSlotStopAction
    {
        public RainforestKingSpinSlotStopAction() { }
        public virtual dynamic AnticipatorActivators { get; set; }
        public virtual dynamic Engine { get; set; }
        public virtual dynamic GelReelBlinkAction(int reel, dynamic parameters) => default;
        public virtual global::System.Collections.Generic.List<global::Monosyne.Point> GetIconPositionsInternal(global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> arg0, int reel, global::System.Collections.Generic.IEnumerable<int> icons) => default;
        protected virtual global::System.Collections.Generic.List<global::Monosyne.Point> GetIconPositions(int reel, global::System.Collections.Generic.IEnumerable<int> icons) => default;
        public RainforestKingSpinSlotStopAction(global::ReelsEngine.ReelEngine engine, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> viewReels, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, global::ReelsEngine.BaseGame.Config.ISpinConfig spinConfig, global::ReelsEngine.BaseGame.Config.IAnticipationConfig anticipationConfig, global::ReelsEngine.IReelSoundModel sounds, global::ReelsEngine.IReelAnimationActivator anticipatorActivators, global::System.Collections.Generic.IEnumerable<int> bonusIcons, int stickyBonusIndex, int tigerIconIndex) { }
    }
}
