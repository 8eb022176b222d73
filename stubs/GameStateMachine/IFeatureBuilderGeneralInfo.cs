// Stand-in written from the program's callers: GameStateMachine.IFeatureBuilderGeneralInfo is used here but not held by this program.

namespace GameStateMachine
{
    public partial interface IFeatureBuilderGeneralInfo
    {
    }
}
