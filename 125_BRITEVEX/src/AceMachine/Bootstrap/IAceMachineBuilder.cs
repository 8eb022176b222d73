/*
 * Declares how a presentation root is built from a machine context.
 */
using BRITEVEX.AceMachine.API.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.Bootstrap
{
    internal interface IAceMachineBuilder
    {
        PresentationRoot Build(IAceMachineContext context);
    }
}
