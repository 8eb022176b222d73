// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotFeatureInitializeContext
// is used here but not held by this program: the cash slots' feature initialize context, the multi-engine one with the game's id
// (what the cash slots' feature builder hands on; their data builders and action sources cast to it for the id and the root scene).
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotFeatureInitializeContext : MultiEngineFeatureInitializeContext
    {
        public CashSlotFeatureInitializeContext(MultiEngineFeatureInitializeContext context, int gameId)
            : base(context)
        {
            GameId = gameId;
        }

        public virtual int GameId { get; set; }
    }
}
