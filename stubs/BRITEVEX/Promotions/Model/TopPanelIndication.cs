// Stand-in for the framework's top panel indications (BRITEVEX.Promotions.Model.TopPanelIndication): the kinds of
// indication the lobby's top panel shows, as the features name them when they register and reset theirs.
namespace BRITEVEX.Promotions.Model
{
    public enum TopPanelIndication
    {
        LevelRushRally,
        LevelRushRallySale
    }
}
