using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Root.Storage
{
    /// <summary>
    /// Holds the most recently opened feature, so that a newer open can dispose an unfinished one.
    /// </summary>
    internal class TrophyMachineFeatureStorage : ITrophyMachineFeatureStorage
    {
        public PresentationRoot Feature { get; set; }
    }
}
