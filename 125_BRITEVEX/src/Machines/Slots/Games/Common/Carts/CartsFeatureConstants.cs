/*
 * Holds the feature id that carts animations use to disable and re-enable the bottom panel.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Carts
{
    #region Namespaces.

    #endregion

    public class CartsFeatureConstants
    {
        public const string CartsFeatureId = "CartsFeatureId";
    }
}
