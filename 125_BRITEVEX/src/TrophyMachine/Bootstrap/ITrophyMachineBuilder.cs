/*
 * Builds the trophy machine presentation root from a machine view context.
 */
using BRITEVEX.FeatureMachineCommon.Api;
using BRITEVEX.Viper;

namespace BRITEVEX.TrophyMachine.Bootstrap
{
    internal interface ITrophyMachineBuilder
    {
        PresentationRoot Build(IMachineViewContext context);
    }
}
