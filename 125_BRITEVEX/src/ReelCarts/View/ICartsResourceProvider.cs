/*
 * Creates carts views from resource paths: the carts view asynchronously and cancellably, and item
 * views synchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ReelCarts.View
{
	/// <summary>
	/// ReelCarts resource provider
	/// </summary>
	public interface ICartsResourceProvider
	{
		Task<CartsBaseView> CreateCartsView(string resourcePath, CancellationToken token);

		CartsItemBaseView CreateCartsItemView(string resourcePath);
	}
}
