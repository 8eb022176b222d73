namespace BRITEVEX.ReelCarts.View
{
    /// <summary>
    /// The carts view a resource provider builds (ICartsResourceProvider.CreateCartsView); no view in the tree derives
    /// from it.
    /// </summary>
    public abstract class CartsBaseView
    {
    }
}
