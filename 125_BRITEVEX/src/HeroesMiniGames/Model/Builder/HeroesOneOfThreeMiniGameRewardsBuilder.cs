/*
 * Extracts package ids from mini-game responses and hands them to caller-supplied async lookups,
 * which turn packages into reward models. Each wedge's first reward info carries the package id as
 * a numeric skuValue. That value is truncated to a whole number and formatted as a string.
 */
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using Newtonsoft.Json;
using BRITEVEX.MiniGameService.API.Model.Dto;

namespace BRITEVEX.HeroesMiniGames.Model.Builder
{
    public class HeroesOneOfThreeMiniGameRewardsBuilder
    {
        public async Task<HeroesOneOfThreeMiniGameRewardModel> Build(MiniGameServiceApiPlayDto miniGameServiceApiPlayDto,
                                                                      System.Func<int, string, Task<HeroesOneOfThreeMiniGameRewardModel>> getRewardFromPackage)
        {
            // Only the first reward of the play response is read, so an empty rewards list throws
            // here.
            return await getRewardFromPackage(miniGameServiceApiPlayDto.wedgeId, GetSkuValue(miniGameServiceApiPlayDto.rewards[0].info));
        }

        public async Task<HeroesOneOfThreeMiniGamePreviewModel> Build(MiniGameServiceApiPreviewDto miniGameServiceApiPreviewDto,
                                                                      System.Func<int[], string[], Task<HeroesOneOfThreeMiniGameRewardModel[]>> getRewardsFromPackages)
        {
            var wedges = miniGameServiceApiPreviewDto.wedges.Select(w => w.wedgeId).ToArray();
            var packageIds = miniGameServiceApiPreviewDto.wedges.Select(w => GetSkuValue(w.rewards[0].info)).ToArray();
            var rewards = await getRewardsFromPackages(wedges, packageIds);
            // A null or empty lookup result yields a preview with hero level 0 and an empty
            // rewards array.
            if (rewards.IsNullOrEmpty())
                return new HeroesOneOfThreeMiniGamePreviewModel();
            return new HeroesOneOfThreeMiniGamePreviewModel
            {
                HeroesOneOfThreeMiniGameRewards = rewards.ToArray(),
                HeroLevel = miniGameServiceApiPreviewDto.info.level
            };
        }

        private string GetSkuValue(object info)
        {
            // Example: skuValue 1234.0 becomes "1234".
            return ((long) JsonConvert.DeserializeAnonymousType(info.ToString(), new {skuValue = 0.0}).skuValue).ToString();
        }
    }
}
