// Stand-in for the bonuses framework's SlotoHeroes bonus info (BRITEVEX.Bonuses.API.Models.SlotoHeroes): the collection
// set whose completion gave the bonus (125/SlotoHeroes's reward controller finds the bonus of a reward key by it).
namespace BRITEVEX.Bonuses.API.Models.SlotoHeroes
{
    public class SlotoHeroesBonusInfo : BonusInfoBase
    {
        public string completedCollectionSetName;
    }
}
