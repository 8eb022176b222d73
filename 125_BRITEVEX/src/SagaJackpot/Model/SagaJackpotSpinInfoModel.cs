/*
 * Immutable spin data for one package: minimum bet, SubSkuId and the mini-game type it belongs to.
 * Empty uses zero, an empty id and None as a shared placeholder.
 */
using BRITEVEX.SagaJackpot.Enum;

namespace BRITEVEX.SagaJackpot.Model
{
    public class SagaJackpotSpinInfoModel
    {
        public readonly double MinBet;
        public readonly string SubSkuId;
        public readonly SagaJackpotMiniGameType JackpotType;

        public static readonly SagaJackpotSpinInfoModel Empty = new SagaJackpotSpinInfoModel(0, string.Empty, SagaJackpotMiniGameType.None);

        public SagaJackpotSpinInfoModel(double minBet, string subSkuId, SagaJackpotMiniGameType jackpotType)
        {
            MinBet = minBet;
            SubSkuId = subSkuId;
            JackpotType = jackpotType;
        }
    }
}
