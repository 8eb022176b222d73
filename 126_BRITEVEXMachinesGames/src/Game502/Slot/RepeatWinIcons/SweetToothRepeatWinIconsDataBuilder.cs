/*
 * Turns the spin response into the feature DTO. It keeps the free-game combinations from SPIN
 * triggers whose lineId is 0. For each one, it takes the response icon at the combination's first
 * position and pairs it with the response's free spin count and free spins won. Every info
 * therefore carries the same two numbers. The view DTO is the same object as the model DTO.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Games.Game502.Slot.RepeatWinIcons
{
    public class SweetToothRepeatWinIconsDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var tmp = featureContext.CurrentResponse.FeaturesTrigger
                .ByTriggerType("SPIN")
                .ByWinType(FeaturesType.FreeGame)
                .GetCombinationValues()
                .Where(c => c.lineId == 0);
            // The filtered query is materialized once here, so the loop below runs over a fixed
            // list.
            var combinationList = tmp.ToList();
            var infos = new List<SweetToothRepeatWinIconsIconInfo>();

            foreach (var combinationInfo in combinationList)
            {
                // First throws InvalidOperationException if no icon sits at the position, and
                // positions must have at least one entry.
                var icon = featureContext.CurrentResponse.Icons.First(i =>
                    i.Position == combinationInfo.positions[0]);
                infos.Add(new SweetToothRepeatWinIconsIconInfo(
                    icon, ((SpinResponse)featureContext.CurrentResponse).FreeSpins.Count, 
                    featureContext.CurrentResponse.FreeSpinsWon));
            }
            
           return new SweetToothRepeatWinIconsDto(infos);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // This cast works for the DTO built above, because it implements both interfaces; a
            // model DTO that is not a view DTO would throw here.
            return (IFeatureViewDto)featureModelDto;
        }
    }

    /// <summary>
    /// It implements both interfaces, so one object serves as the model DTO and as the view DTO.
    /// </summary>
    public class SweetToothRepeatWinIconsDto : IFeatureModelDto, IFeatureViewDto
    {
        /// <summary>
        /// The sequence is stored exactly as it is given; the action source calls Any and ToList on
        /// it.
        /// </summary>
        public readonly IEnumerable<SweetToothRepeatWinIconsIconInfo> RepeatWinIconInfos;
        
        public SweetToothRepeatWinIconsDto(IEnumerable<SweetToothRepeatWinIconsIconInfo> repeatWinIconInfos)
        {
            RepeatWinIconInfos = repeatWinIconInfos;
        }
    }
    
    public class SweetToothRepeatWinIconsIconInfo
    {
        public int FreeSpinsCount { get; }
        public int FreeSpinsWon { get; }
        public ReelLinePositionIconInfo Icon { get; }
        
        public SweetToothRepeatWinIconsIconInfo(ReelLinePositionIconInfo icon, int freeSpinsCount, int freeSpinsWon)
        {
            Icon = icon;
            FreeSpinsCount = freeSpinsCount;
            FreeSpinsWon = freeSpinsWon;
        }
    }
}
