/*
 * Holds one settable PresentationRoot, the same type that IAceMachineBuilder.Build returns.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.Root.Storage
{
    internal interface IAceMachineFeatureStorage
    {
        PresentationRoot Feature { get; set; }
    }
}
