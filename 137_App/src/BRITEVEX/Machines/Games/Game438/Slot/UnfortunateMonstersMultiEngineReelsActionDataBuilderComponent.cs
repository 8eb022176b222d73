// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.UnfortunateMonstersMultiEngineReelsActionDataBuilderComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;


namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class UnfortunateMonstersMultiEngineReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelsActionDataBuilderComponent
    {
        /// <summary>
        /// Lets the type be created with no dependencies at all; whatever the parameterless base
        /// constructor leaves unset stays so, since this class sets nothing itself.
        /// </summary>
        public UnfortunateMonstersMultiEngineReelsActionDataBuilderComponent() : base() { }
        /// <summary>
        /// Forwards the response holder, reel engine, reel config and anticipator activator to
        /// MultiEngineReelsActionDataBuilderComponent in that order and stores none of them here,
        /// so how they are used is decided entirely by the base.
        /// </summary>
        public UnfortunateMonstersMultiEngineReelsActionDataBuilderComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent multiEngineReelEngineComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent multiEngineReelConfigComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase) : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase) { }
    }
}
