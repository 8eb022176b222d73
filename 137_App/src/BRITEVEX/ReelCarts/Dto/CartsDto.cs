namespace BRITEVEX.ReelCarts.Dto
{
    /// <summary>
    /// A feature's reel carts as the server sends them (IReelCartsApi.GetCarts); nothing in the tree reads its fields.
    /// </summary>
    public class CartsDto
    {
    }
}
