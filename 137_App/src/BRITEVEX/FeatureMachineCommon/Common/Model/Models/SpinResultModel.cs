// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    public class SpinResultModel
    {
        public SpinResultModel(UserModel user, IReadOnlyList<ReelResultModel> reelResults, IReadOnlyList<PrizeModel> prizes)
        {
            User = user;
            ReelResults = reelResults;
            Prizes = prizes;
        }

        public UserModel User { get; }
        public IReadOnlyList<ReelResultModel> ReelResults { get; }
        public IReadOnlyList<PrizeModel> Prizes { get; }
    }
}
