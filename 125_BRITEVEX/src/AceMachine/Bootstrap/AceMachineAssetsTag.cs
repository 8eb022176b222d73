/*
 * Holds one constant string used as the tag for this machine's assets.
 */
namespace BRITEVEX.AceMachine.Bootstrap
{
    internal static class AceMachineAssetsTag
    {
        public const string AceMachineTag = "ace_machine";
    }
}
