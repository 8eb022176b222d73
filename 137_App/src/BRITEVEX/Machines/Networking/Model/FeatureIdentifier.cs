// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.FeatureIdentifier is used here but not held by this program.
// A slot feature's id and the game field it plays on (the first when none is given), as the feature manager finds the
// feature a spin step starts by them. Two identifiers of the same id and game field are equal.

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

        public override bool Equals(object obj) =>
            obj is FeatureIdentifier other && other.FeatureId == FeatureId && other.GameFieldIndex == GameFieldIndex;

        public override int GetHashCode() => System.HashCode.Combine(FeatureId, GameFieldIndex);
    }
}
