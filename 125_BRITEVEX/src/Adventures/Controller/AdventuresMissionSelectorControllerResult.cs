/*
 * Lists four mission selector outcomes, with Unknown as the default value.
 */
namespace BRITEVEX.Adventures.Controller
{
    public enum AdventuresMissionSelectorControllerResult
    {
        Unknown,
        Selected,
        NotSelected,
        CustomizationError
    }
}
