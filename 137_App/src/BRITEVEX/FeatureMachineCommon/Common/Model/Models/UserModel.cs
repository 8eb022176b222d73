// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    public class UserModel
    {
        public UserModel(int spins, int multiplierCount, int multiplicationValue)
        {
            Spins = spins;
            MultiplierCount = multiplierCount;
            MultiplicationValue = multiplicationValue;
        }

        public int Spins { get; }
        public int MultiplierCount { get; }
        public int MultiplicationValue { get; }
    }
}
