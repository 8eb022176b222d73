// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using BRITEVEX.FeatureMachineCommon.Common.Utils;

namespace BRITEVEX.FeatureMachineCommon.Bootstrap.Factories
{
    public class DynamicTextSelectorFactory : IDynamicTextSelectorFactory
    {
        public IDynamicTextSelector Create(string singularForm, string pluralForm) => new DynamicTextSelector(singularForm, pluralForm);
    }
}
