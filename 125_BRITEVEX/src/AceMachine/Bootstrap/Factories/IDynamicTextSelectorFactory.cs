/*
 * Declares creation of a text selector from a singular and a plural form.
 */
using BRITEVEX.AceMachine.Common.Utils;

namespace BRITEVEX.AceMachine.Bootstrap.Factories
{
    internal interface IDynamicTextSelectorFactory
    {
        IDynamicTextSelector Create(string singularForm, string pluralForm);
    }
}
