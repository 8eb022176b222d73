// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMultiReelDataBuilderSelectorComponent is used here but not held by this program.
// The cash slots' reels' data, in place of the multi-engine reels' data builder every machine appending it removes: each engine's
// reels started when a spin is triggered and stopped on its part of the view reels (ours, in its shortest form: no choice
// between the passive logic builders, no per-icon respin reels).
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotMultiReelDataBuilderSelectorComponent : MultiEngineReelsActionDataBuilderComponent
    {
        public CashSlotMultiReelDataBuilderSelectorComponent(MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, MultiEngineReelEngineComponent multiEngineReelEngineComponent,
            MultiEngineReelConfigComponent multiEngineReelConfigComponent, MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase)
            : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase)
        {
        }
    }
}
