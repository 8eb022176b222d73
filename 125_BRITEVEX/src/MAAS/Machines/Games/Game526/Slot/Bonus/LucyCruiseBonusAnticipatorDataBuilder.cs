/*
 * Builds the bonus-anticipation feature data: from the current spin response's combination it
 * collects every icon whose id is in the bonus id array given to the constructor. The collected
 * icons are wrapped in one DTO that serves as both the model data and the view data.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Bonus
{
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    // using BRITEVEX.Machines.Slots.Games.Common.Features.Behaviours; (a namespace the program does not hold; nothing of it is used here)
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
    using BRITEVEX.Machines.Networking.Interfaces;
    using BRITEVEX.Machines.Networking.Infos;

    public class LucyCruiseBonusAnticipatorDataBuilder : FeatureDataBuilderBase
    {
        private readonly int[] _bonusIcons;

        public LucyCruiseBonusAnticipatorDataBuilder(int[] bonusIcons)
        {
            _bonusIcons = bonusIcons;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new LucyCruiseBonusAnticipatorDto(GetIconsInfo(featureContext.CurrentResponse.Combination));
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The view step hands back the model object itself through a cast, so the model passed
            // in has to be a LucyCruiseBonusAnticipatorDto or the cast throws
            // InvalidCastException.
            return (LucyCruiseBonusAnticipatorDto) featureModelDto;
        }

        private IReadOnlyList<ReelLinePositionIconInfo> GetIconsInfo(ICombinationModel combinationModel)
        {
            // ToList turns the filtered icons into a list, which is the IReadOnlyList form the DTO
            // takes.
            return combinationModel.GetAll().GetIconsByIconIds(_bonusIcons).ToList();
        }
    }
}
