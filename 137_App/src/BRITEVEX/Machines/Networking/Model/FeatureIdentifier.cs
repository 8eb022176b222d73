// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.FeatureIdentifier is used here but not held by this program.
// A slot feature's id and the game field it plays on (the first when none is given), as the feature manager finds the
// feature a spin step starts by them.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class FeatureIdentifier
    {
        public FeatureIdentifier() { }
        public FeatureIdentifier(string bonusGameFeatureIdentifier) : this(bonusGameFeatureIdentifier, 0) { }
        public FeatureIdentifier(string featureId, int gameFieldIndex)
        {
            FeatureId = featureId;
            GameFieldIndex = gameFieldIndex;
        }

        public string FeatureId { get; }

        public int GameFieldIndex { get; }
    }
}
