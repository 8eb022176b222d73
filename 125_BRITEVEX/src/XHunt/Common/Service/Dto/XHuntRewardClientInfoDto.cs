/*
 * Server display info for one prize, holding a single asset name.
 */
namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntRewardClientInfoDto
    {
        public string assetName;
    }
}
