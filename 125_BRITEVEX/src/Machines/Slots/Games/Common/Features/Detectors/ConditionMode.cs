/*
 * And equals AllReturnTrue (0); Or, Any and AnyContained all equal AnyReturnsTrue (1), so there
 * are only two distinct values.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors
{
    public enum ConditionMode
    {
        AllReturnTrue,
        AnyReturnsTrue,
        And = AllReturnTrue,
        Or = AnyReturnsTrue,
        Any = AnyReturnsTrue,
        AnyContained = AnyReturnsTrue
    }
}
