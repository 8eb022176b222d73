/*
 * Turns a mini-game preview response into a click-for-reward preview model: hero level and timer
 * duration come from the response's info, and each wedge's id goes into the wedge array.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.MiniGameService.API.Model.Dto;

namespace BRITEVEX.HeroesMiniGames.Model.Builder
{
    public class HeroesClickForRewardMiniGamePreviewModelBuilder
    {
        public HeroesClickForRewardMiniGamePreviewModel Build(MiniGameServiceApiPreviewDto miniGameServiceApiDescriptionDto)
        {
            var wedgeRanges = new List<int>();
            // Wedge ids keep the response's order, and duplicates are copied as they come.
            foreach (var wedge in miniGameServiceApiDescriptionDto.wedges)
            {
                wedgeRanges.Add(wedge.wedgeId);
            }

            return new HeroesClickForRewardMiniGamePreviewModel
            {
                HeroLevel = miniGameServiceApiDescriptionDto.info.level,
                TimerTime = miniGameServiceApiDescriptionDto.info.duration,
                WedgeRanges = wedgeRanges.ToArray()
            };
         }

    }
}
