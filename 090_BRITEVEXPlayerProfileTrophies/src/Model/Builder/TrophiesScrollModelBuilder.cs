/*
 * Turns the full trophies DTO into the ordered row models for the trophies scroll: a header, medal
 * counts per type, eligible machine ids and a medal machine info row. A null DTO or null arrays
 * give zero counts and an empty machine list.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.PlayerProfile.Trophies.Model.Dto;
using BRITEVEX.PlayerProfile.Trophies.Model.Scroll;
using BRITEVEX.Trophies.Api.Model;

namespace BRITEVEX.PlayerProfile.Trophies.Model.Builder
{
    public class TrophiesScrollModelBuilder : ITrophiesScrollModelBuilder
    {
        public List<object> CreateModel(PlayerProfileFullDto fullInfo)
        {
            var medals = fullInfo?.medals ?? new PlayerProfileTrophiesItemDto[0];
            var eligibleMachines = fullInfo?.machines ?? new int[0];
            
            var bronzeAmount = GetAmountByType(medals.ToList(), TrophiesType.Bronze);
            var goldenAmount = GetAmountByType(medals.ToList(), TrophiesType.Gold);
            var silverAmount = GetAmountByType(medals.ToList(), TrophiesType.Silver);
            var purpleAmount = GetAmountByType(medals.ToList(), TrophiesType.Purple);
            
            return new List<object>
            {
                new TrophiesHeaderModel(),
                new TrophiesEarnedInfoModel(silverAmount, bronzeAmount, goldenAmount, purpleAmount),
                new TrophiesEligibleMachinesModel(eligibleMachines.ToList()),
                new TrophiesMedalMachineInfoModel()
            };
        }

        /// <summary>
        /// Uses the amount of the first entry whose type converts to the given one. Two matching
        /// entries of 3 and 5 give 3, and no match gives 0.
        /// </summary>
        private static int GetAmountByType(List<PlayerProfileTrophiesItemDto> medals, TrophiesType type) 
            => medals.FirstOrDefault(p => TrophiesTypeEnum.Convert(p.type) == type)?.amount ?? 0;
    }
}
