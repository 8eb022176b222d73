// Stand-in written from the program's callers: ApiCommunication.Utils.MultiEngineWaysWinLinesFeatureSet is used here but not held by this program.

namespace ApiCommunication.Utils
{
    public partial class MultiEngineWaysWinLinesFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public MultiEngineWaysWinLinesFeatureSet() { }
        public MultiEngineWaysWinLinesFeatureSet(int configKey) { }
    }
}
