// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Utils
{
    /// <summary>A text of an amount, in its singular or plural form.</summary>
    public interface IDynamicTextSelector
    {
        string Resolve(double value);
    }
}
