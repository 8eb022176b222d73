using SF.Common.Model;

namespace BRITEVEX.BoardGame.API.Model.Reward
{
	/// <summary>
	/// One reward sku: its id and its parsed data.
	/// </summary>
	public class BoardRewardSkuModel
	{
		public SkuId Id { get; }
		public BoardRewardSkuDataBase Data { get; }

		public BoardRewardSkuModel(SkuId id, BoardRewardSkuDataBase data)
		{
			Id = id;
			Data = data;
		}

		public T GetData<T>() where T : BoardRewardSkuDataBase
		{
			return Data as T;
		}
	}
}
