// Stand-in for the framework's answer of a yes/no popup (BRITEVEX.CommonViews.Contracts.YesNoPopupResult).
namespace BRITEVEX.CommonViews.Contracts
{
    public enum YesNoPopupResult
    {
        Close,
        Yes,
        No,
        Undefined
    }
}
