/*
 * One reward: its SKU id and the server's raw payload, which is forwarded unchanged to reward
 * preview requests.
 */
using SF.Common.Model;

namespace BRITEVEX.LevelRushRally.Common.Model {

	public class LevelRushRallyRewardDataModel {
		public readonly SkuId SkuId;
		public readonly object RawData;

		public LevelRushRallyRewardDataModel(object rawData, SkuId skuId) {
			RawData = rawData;
			SkuId = skuId;
		}
	}
}
