// Stand-in written from the program's callers: AnimationBuilder.Contracts.FeatureIdentifier is used here but not held by this program.

namespace AnimationBuilder.Contracts
{
    public partial class FeatureIdentifier
    {
        public FeatureIdentifier() { }
        public FeatureIdentifier(string arg0, int arg1) { }
    }
}
