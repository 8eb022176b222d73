// Stand-in written from the program's callers: Core.Controllers.Infra.Events.RetriggerEventContext is used here but not held by this program.
// What a retrigger events builder builds its event from: the icons on the reels (each with its game field, reel and line).

namespace Core.Controllers.Infra.Events
{
    public partial class RetriggerEventContext
    {
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> Icons { get; set; }
    }
}
