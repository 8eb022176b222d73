// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using Monosyne.Ext;

namespace BRITEVEX.FeatureMachineCommon.Common.Utils
{
    /// <summary>The singular form for an amount of one, else the plural; {0} in a form is the amount.</summary>
    public class DynamicTextSelector : IDynamicTextSelector, BRITEVEX.AceMachine.Common.Utils.IDynamicTextSelector
    {
        private readonly string _singularForm;
        private readonly string _pluralForm;

        public DynamicTextSelector(string singularForm, string pluralForm)
        {
            _singularForm = singularForm;
            _pluralForm = pluralForm;
        }

        public string Resolve(double value) =>
            string.Format(value == 1 ? _singularForm : _pluralForm, value.ToCommaSeparatedString());
    }
}
