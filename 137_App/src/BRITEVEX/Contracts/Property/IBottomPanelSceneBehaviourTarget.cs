// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.IBottomPanelSceneBehaviourTarget is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial interface IBottomPanelSceneBehaviourTarget
    {
    }
}
