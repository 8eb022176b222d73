// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using BRITEVEX.FeatureMachineCommon.Common.Utils;

namespace BRITEVEX.FeatureMachineCommon.Bootstrap.Factories
{
    public interface IDynamicTextSelectorFactory
    {
        IDynamicTextSelector Create(string singularForm, string pluralForm);
    }
}
