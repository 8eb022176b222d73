// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CommonConstants.WinType is used here but not held by
// this program. The win types of feature checkpoints; the callers turn them into the server's feature types through their
// numbers, so each has the number of the feature type of the same name.
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public static partial class CommonConstants
    {
        public enum WinType
        {
            Lines = FeaturesType.Lines,
            Spins = FeaturesType.Spins,
            Progressive = FeaturesType.Progressive
        }
    }
}
