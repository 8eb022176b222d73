// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.FeatureIdentifier is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class FeatureIdentifier
    {
        public FeatureIdentifier() { }
        public FeatureIdentifier(string bonusGameFeatureIdentifier) { }
        public FeatureIdentifier(string featureId, int gameFieldIndex) { }
    }
}
