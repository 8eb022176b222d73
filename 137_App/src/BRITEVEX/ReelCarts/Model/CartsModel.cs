namespace BRITEVEX.ReelCarts.Model
{
    /// <summary>
    /// A feature's reel carts (IReelCartsService.GetCarts, CartsUpdated); nothing in the tree reads its fields.
    /// </summary>
    public class CartsModel
    {
    }
}
