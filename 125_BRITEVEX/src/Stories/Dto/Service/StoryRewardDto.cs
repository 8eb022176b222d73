namespace BRITEVEX.Stories.Dto.Service
{
	/// <summary>
	/// Reward granted by the story, with its data and its result.
	/// </summary>
	public class StoryRewardDto : SF.Common.Dto.IDto
	{
		/// <summary>RewardSku.BaseSkuId</summary>
		public int skuId;
		/// <summary>ISerializable instance</summary>
		public object data;
		/// <summary>
		/// TaskResultData type
		/// </summary>
		public object rewardResult;
	}
}
