// The lion tap game's contract (BRITEVEX.SilverLion.Api), which 125/SilverLion's game view names under an alias; no
// member of it is called there.
namespace BRITEVEX.SilverLion.Api
{
    public interface ISilverLionTapsGame
    {
    }
}
