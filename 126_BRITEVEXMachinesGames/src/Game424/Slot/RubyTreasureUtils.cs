using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;

namespace BRITEVEX.Machines.Games.Game424.Slot
{
    /// <summary>
    /// A free spin mode id packs two values into one number. The ones digit holds the game-field
    /// mode and the tens hold the wild-reels mode. For example, 23 gives field mode 3 and
    /// wild-reels mode 2.
    /// </summary>
    internal static class RubyTreasureUtils
    {
        /// <summary>
        /// Game field's mode.
        /// For all modes: id % 10
        /// </summary>
        public static int GetGameFieldsMode(SpinResponseEx response) {
            // C# keeps the sign of the dividend, so an id of -1 returns -1 here.
            return response.FreeSpinModeId % 10;
        }

        /// <summary>
        /// WildReels mode: id / 10, or -1 when there is no free spin mode.
        /// </summary>
        public static int GetWildReelsMode(SpinResponseEx response) {
            // The explicit check is needed because -1 / 10 is 0 in C#. Without it, "no mode" would
            // look like wild-reels mode 0.
            if (response.FreeSpinModeId != -1)
                return response.FreeSpinModeId / 10;
            return response.FreeSpinModeId;
        }
    }
}
