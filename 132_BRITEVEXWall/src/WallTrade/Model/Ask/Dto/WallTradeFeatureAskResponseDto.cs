/*
 * Ask response; its timeToNextAskMs is read as an offset from now.
 */
namespace BRITEVEX.Wall.WallTrade.Model.Ask.Dto
{
    public class WallTradeFeatureAskResponseDto
    {
        public long timeToNextAskMs;
    }
}
