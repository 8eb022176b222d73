/*
 * Carts service with an awaitable fetch per feature id. RequestNewCarts returns nothing, and the
 * CartsUpdated event carries a feature id with a carts model.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.ReelCarts.Model;

namespace BRITEVEX.ReelCarts.Service
{
	public interface IReelCartsService
	{
		event Action<string, CartsModel> CartsUpdated;

		Task<CartsModel> GetCarts(string featureId);

		void RequestNewCarts(string featureId);
	}
}
