/*
 * Declares one method that picks a text for a numeric value.
 */
namespace BRITEVEX.AceMachine.Common.Utils
{
    internal interface IDynamicTextSelector
    {
        string Resolve(double value);
    }
}
