// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.GetSetsConfig.GetSetsConfigResult is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.GetSetsConfig
{
    public partial class GetSetsConfigResult
    {
        public GetSetsConfigResult() { }
        public GetSetsConfigResult(dynamic arg0) { }
    }
}
