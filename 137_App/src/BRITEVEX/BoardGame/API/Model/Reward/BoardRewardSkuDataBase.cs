namespace BRITEVEX.BoardGame.API.Model.Reward
{
	/// <summary>
	/// Base of a reward sku's data; an sku without a known data type keeps this object.
	/// </summary>
	public class BoardRewardSkuDataBase
	{
	}
}
