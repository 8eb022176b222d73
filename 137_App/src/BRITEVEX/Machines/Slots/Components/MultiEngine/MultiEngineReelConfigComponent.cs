// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual void AddEngineConfig(int engineIndex, int configStartIndex, int mode, global::BRITEVEX.Machines.Slots.Info.SlotParams slotParams, global::BRITEVEX.Machines.Slots.Components.MultiEngine.WinLinesMapping winLinesMapping) { }
        protected virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelMapping> BuildMapping() => default;
        protected virtual global::ReelsEngine.IReelsConfig CreateReelConfig(int index, global::BRITEVEX.Machines.Slots.Info.SlotParams parameters) => default;
        protected virtual global::BRITEVEX.Machines.Slots.Info.SlotParams DefineSlotParams(int index) => default;
        public virtual int EnginesCount { get; set; }
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.BaseGame.Config.IGameConfig> GameConfigs => GameEnvironment.GameConfigs;
        public virtual global::BRITEVEX.Machines.Slots.Info.SlotParams GetSlotParams(int reelEngineIndex) => default;
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.IReelsConfig> ReelConfigs { get; set; }
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Info.SlotParams> SlotsParams { get; set; }
    }
}
