// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.VibrationTypes is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class VibrationTypes
    {
        public static int Anticipation { get; set; }
    }
}
