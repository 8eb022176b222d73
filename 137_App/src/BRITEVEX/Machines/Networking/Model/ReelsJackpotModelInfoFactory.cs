// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.ReelsJackpotModelInfoFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class ReelsJackpotModelInfoFactory
    {
        public virtual int GetJackpotSeed(int jackpotId, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx) => default;
        protected virtual double GetMultiplier(int jackpotId, global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig, global::BRITEVEX.Machines.BetManager betManager) => default;
        protected virtual double GetPreviousPrizePool(int jackpotId, global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponseEx, global::BRITEVEX.Machines.BetManager betManager, global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.IReelsJackpotPrizePoolCalculator prizePoolCalculator) => default;
        protected virtual bool IsCollectingJackpot(int jackpotId, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx responseEx) => default;
    }
}
