// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Game381.Slot.StackWildMultiplier.SecretAgentWildMultiplierModelDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.StackWildMultiplier
{
    public partial class SecretAgentWildMultiplierModelDto
    {
        public virtual bool ShouldBlinkBigMultiplier { get; set; }
    }
}
