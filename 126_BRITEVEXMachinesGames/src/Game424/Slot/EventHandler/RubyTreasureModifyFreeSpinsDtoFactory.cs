/*
 * Turns a bonus-game response into a ModifyFreeSpin value. It reads the extra spin count from
 * "FREE_SPINS", takes the first free-spins mode id from the feature messages with trigger
 * "BONUS_GAME" and target "USER", and reads the starting win from "INITIAL_FREE_SPINS_WIN". The
 * last three constructor arguments are always zero.
 */
using System.Linq;

using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite.Contracts;

namespace BRITEVEX.Machines.Games.Game424.Slot.EventHandler
{
    public class RubyTreasureModifyFreeSpinsDtoFactory : IModifyFreeSpinsDtoFactory
    {
        public ModifyFreeSpin CreateModifyFreeSpinsDto(CommonResponse bonusResponse, SpinResponseEx slotCurrentResponse, SpinResponseEx slotPreviousResponse)
        {
            // The explicit long-to-int cast runs unchecked by default, so a value above
            // int.MaxValue keeps only its low 32 bits.
            var additionalFreeSpins = (int)bonusResponse.GetAdditionalValue<long>("FREE_SPINS");
            var modeId = bonusResponse.FeatureMessages.
                ByTriggerType("BONUS_GAME").
                ByTargetType("USER").
                GetFreeSpinsModeIdValues().FirstOrDefault();

            var additionalFreeSpinsWin = bonusResponse.GetAdditionalValue<double>("INITIAL_FREE_SPINS_WIN");
            return new ModifyFreeSpin(additionalFreeSpins, modeId, additionalFreeSpinsWin, 0d, 0d, 0);
        }
    }
}
