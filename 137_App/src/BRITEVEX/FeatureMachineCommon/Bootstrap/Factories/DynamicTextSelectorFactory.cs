// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using BRITEVEX.FeatureMachineCommon.Common.Utils;

namespace BRITEVEX.FeatureMachineCommon.Bootstrap.Factories
{
    /// <summary>
    /// Serves both the common and the AceMachine factory interfaces; each Create builds a
    /// DynamicTextSelector from the given singular and plural forms.
    /// </summary>
    public class DynamicTextSelectorFactory : IDynamicTextSelectorFactory, BRITEVEX.AceMachine.Bootstrap.Factories.IDynamicTextSelectorFactory
    {
        public IDynamicTextSelector Create(string singularForm, string pluralForm) => new DynamicTextSelector(singularForm, pluralForm);

        /// <summary>
        /// The explicit implementation returns the same selector type, typed as the AceMachine
        /// interface.
        /// </summary>
        BRITEVEX.AceMachine.Common.Utils.IDynamicTextSelector BRITEVEX.AceMachine.Bootstrap.Factories.IDynamicTextSelectorFactory.Create(
            string singularForm, string pluralForm) => new DynamicTextSelector(singularForm, pluralForm);
    }
}
