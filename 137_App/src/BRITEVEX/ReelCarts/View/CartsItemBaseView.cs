namespace BRITEVEX.ReelCarts.View
{
    /// <summary>
    /// One cart's view (ICartsResourceProvider.CreateCartsItemView); no view in the tree derives from it.
    /// </summary>
    public abstract class CartsItemBaseView
    {
    }
}
