// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using SF.Common.UI;

namespace BRITEVEX.FeatureMachineCommon.Api
{
    /// <summary>Where a feature machine opens: the caller's view context.</summary>
    public interface IMachineViewContext
    {
        IViewContext ViewContext { get; }
    }
}
