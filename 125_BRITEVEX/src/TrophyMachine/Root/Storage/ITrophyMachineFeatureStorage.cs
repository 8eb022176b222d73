/*
 * Holds the trophy machine's presentation root so other code can read or replace it.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Root.Storage
{
    internal interface ITrophyMachineFeatureStorage
    {
        PresentationRoot Feature { get; set; }
    }
}
