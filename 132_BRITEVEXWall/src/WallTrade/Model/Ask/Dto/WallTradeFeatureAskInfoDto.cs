/*
 * Carries one feature's ask settings; timeToNextAskMs and featureExpirationMs are read as offsets
 * from now.
 */
namespace BRITEVEX.Wall.WallTrade.Model.Ask.Dto
{
	public class WallTradeFeatureAskInfoDto
	{
		public string feature;
		public long timeToNextAskMs;
		public string assetId;
		public int maxActiveRequests;
		public long coolDownMillis;
		public long? featureExpirationMs;
	}
}
