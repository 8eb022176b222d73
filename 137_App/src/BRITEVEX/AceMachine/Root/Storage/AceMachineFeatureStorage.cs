// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.Root.Storage
{
    /// <summary>
    /// Holds the most recently opened feature, so that a newer open can dispose an unfinished one.
    /// </summary>
    internal class AceMachineFeatureStorage : IAceMachineFeatureStorage
    {
        public PresentationRoot Feature { get; set; }
    }
}
