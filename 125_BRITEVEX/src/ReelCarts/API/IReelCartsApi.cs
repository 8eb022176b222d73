/*
 * API call that fetches the carts for a feature id as a DTO.
 */
using System.Threading.Tasks;
using BRITEVEX.ReelCarts.Dto;

namespace BRITEVEX.ReelCarts.API
{
	/// <summary>
	/// ReelCarts API
	/// </summary>
	public interface IReelCartsApi
	{
		Task<CartsDto> GetCarts(string featureId);
	}
}
