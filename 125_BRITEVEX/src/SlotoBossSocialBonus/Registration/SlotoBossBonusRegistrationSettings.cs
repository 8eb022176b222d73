/*
 * Extends the common social bonus registration settings with a chips state key and a machine id,
 * which the module passes into each bonus configuration.
 */
using BRITEVEX.SocialBonus.Common;

namespace BRITEVEX.SlotoBossSocialBonus.Registration
{
    public class SlotoBossBonusRegistrationSettings : SocialBonusRegistrationSettings
    {
        public readonly string ChipsStateKey;
        public readonly int MachineId;

        /// <summary>
        /// The first five arguments go unchanged to the base settings.
        /// </summary>
        public SlotoBossBonusRegistrationSettings(
            string gameId,
            string assetsTag,
            string scenePath,
            string holderId,
            bool inRoom,
            string chipsStateKey,
            int machineId
        ) : base(gameId, assetsTag, scenePath, holderId, inRoom)
        {
            ChipsStateKey = chipsStateKey;
            MachineId = machineId;
        }
    }
}
