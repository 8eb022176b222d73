// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireMultiEngineAnticipatingReelsActionDataBuilderComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;


namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public partial class TwoDragonsRapidFireMultiEngineAnticipatingReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelsActionDataBuilderComponent
    {
        public TwoDragonsRapidFireMultiEngineAnticipatingReelsActionDataBuilderComponent() : base() { }
        public TwoDragonsRapidFireMultiEngineAnticipatingReelsActionDataBuilderComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent multiEngineReelEngineComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent multiEngineReelConfigComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase) : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase) { }
        /// <summary>The anticipating reels' delay, milliseconds.</summary>
        public int ReelDelay { get; set; }
    }
}
