/*
 * Holds the feature's presentation root in a property that other code can set and read.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Root
{
    public class ClansTournamentsArenaFeatureStorage : IClansTournamentsArenaFeatureStorage
    {
        public PresentationRoot Feature { get; set; }
    }
}
