/*
 * IDto pairing an integer skuId with an untyped recoveryData object.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public class StoryActiveRewardDto : SF.Common.Dto.IDto
	{
		/// <summary>ActiveRewardSku.BaseSkuId</summary>
		public int skuId;
		/// <summary>ISerializable instance</summary>
		public object recoveryData;
	}
}
