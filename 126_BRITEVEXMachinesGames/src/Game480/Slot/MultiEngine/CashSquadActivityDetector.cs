/*
 * Decides, for each game field, whether its engine took part in the spin just returned and whether
 * it will take part in the next one, using the respin and free-spin flags of a SpinResponseEx.
 * Respin state is tested before free-spin state, so a respin takes priority over free spins.
 * Free-spin cases accept only the field mapped from FreeSpinModeId, and all other cases fall back
 * to the regular fields.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Games.Game480.Slot.MultiEngine
{
    public class CashSquadActivityDetector : IActivityDetector
    {
        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            if (spinResponseEx.Respin.WasRespin)
            {
                // Parsed as A || (B && C): the field of the previous respin counts, and on a
                // start-game response the field named by the current respin mode also counts.
                return  gameFieldIndex == spinResponseEx.Respin.PreviousRespinModeId
                        ||
                        spinResponseEx.Spin.IsStartGame && gameFieldIndex == GetRespinModeId(spinResponseEx);
            }

            // When the next spin opens both free spins and respins, the mapped free-spin field is
            // treated as active, using the same test as the next branch.
            if (spinResponseEx.Spin.NextSpinWillBeFirstFreeSpin &&
                spinResponseEx.Respin.NextSpinWillBeFirstRespin)
            {
                return CashSquadConstants.FreeSpinModeGameFields.Any(id => id == gameFieldIndex)
                    && gameFieldIndex == CashSquadConstants.EngineByFsModeId[spinResponseEx.FreeSpinModeId];
            }

            if (spinResponseEx.Spin.IsStartGame && spinResponseEx.Spin.NextSpinWillBeFreeSpin ||
                !spinResponseEx.Spin.IsStartGame && spinResponseEx.Spin.WasFreeSpin)
            {
                return CashSquadConstants.FreeSpinModeGameFields.Any(id => id == gameFieldIndex)
                    && gameFieldIndex == CashSquadConstants.EngineByFsModeId[spinResponseEx.FreeSpinModeId];
            }

            return CashSquadConstants.RegularModeGameFields.Any(id => id == gameFieldIndex);
        }

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            if (spinResponseEx.Respin.NextSpinWillBeRespin)
            {
                return gameFieldIndex == GetRespinModeId(spinResponseEx);
            }

            if (spinResponseEx.Spin.NextSpinWillBeFreeSpin)
            {
                return CashSquadConstants.FreeSpinModeGameFields.Any(id => id == gameFieldIndex)
                    && gameFieldIndex == CashSquadConstants.EngineByFsModeId[spinResponseEx.FreeSpinModeId];
            }

            return CashSquadConstants.RegularModeGameFields.Any(id => id == gameFieldIndex);
        }

        /// <summary>
        /// Returns the RespinMode value of the first FEATURE_MODE feature state, or 0 when there is
        /// none, in which case a gameFieldIndex of 0 compares equal.
        /// </summary>
        private static int GetRespinModeId(SpinResponseEx currentResponse)
        {
            return
            (
                from fs in currentResponse.FeatureStates
                where fs.FeatureType == "FEATURE_MODE"
                select fs.GetFeatureStateValue<int>("RespinMode", System.Convert.ToInt32)
            ).FirstOrDefault();
        }
    }
}
