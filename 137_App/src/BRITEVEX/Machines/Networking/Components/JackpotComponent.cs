// Written from the program's callers: BRITEVEX.Machines.Networking.Components.JackpotComponent is used here but not held by this program.
// The slot's IJackpot (the feature matrix registers it so; the feature builders hand it to their features, the coins-grab data
// builders and the mega win popup with jackpot ask it for a jackpot's prizes by id): current prizes are read from the slot's
// current response and previous ones from the response before it, won and accumulative prizes apart (IJackpot's own note).
// Ours, as nothing in the tree shows where a response carries them: a jackpot's accumulative prize is the first value of the
// response's PrizePool trigger of the "JACKPOT" type for its id (0 when absent), and its won prize is that prize in a response
// where the jackpot is won (IJackpotModel.IsJackpotWon), else 0; the prize's kind is the jackpot's type (IJackpotModel).
using System;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Networking.Components
{
    public partial class JackpotComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, IJackpot
    {
        private const string JackpotTriggerType = "JACKPOT";

        public JackpotPrize GetCurrentWonJackpotPrize(int jackpotId) => Prize(CurrentResponse, jackpotId, true);

        public JackpotPrize GetCurrentAccumulativeJackpotPrize(int jackpotId) => Prize(CurrentResponse, jackpotId, false);

        public JackpotPrize GetPreviousWonJackpotPrize(int jackpotId) => Prize(PreviousResponse, jackpotId, true);

        public JackpotPrize GetPreviousAccumulativeJackpotPrize(int jackpotId) => Prize(PreviousResponse, jackpotId, false);

        private static JackpotPrize Prize(SpinResponseEx response, int jackpotId, bool won)
        {
            if (response == null)
                return new JackpotPrize(0, JackpotType.OnlyJackpot);
            var type = response.Jackpot.GetJackpotType(jackpotId).Type;
            if (won && !response.Jackpot.IsJackpotWon(jackpotId))
                return new JackpotPrize(0, type);
            var pool = response.FeaturesTrigger?.FirstOrDefault(t => t != null && t.WinType == FeaturesType.PrizePool &&
                                                                      t.TriggerType == JackpotTriggerType && t.TriggerId == jackpotId);
            return new JackpotPrize(pool?.Values != null && pool.Values.Length > 0 ? Convert.ToDouble(pool.Values[0]) : 0, type);
        }
    }
}
