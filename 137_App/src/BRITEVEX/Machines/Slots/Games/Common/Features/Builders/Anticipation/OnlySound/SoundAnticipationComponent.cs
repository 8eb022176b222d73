// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Anticipation.OnlySound.SoundAnticipationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Anticipation.OnlySound
{
    public partial class SoundAnticipationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
