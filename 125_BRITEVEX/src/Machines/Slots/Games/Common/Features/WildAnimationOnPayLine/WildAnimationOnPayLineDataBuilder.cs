/*
 * Turns a spin response into the fly-icon data for the wild-on-payline animation. Initialization
 * keeps the first slot parameters. For each response, only the win-line combinations that the
 * filter accepts with those parameters are kept, and from them the icons whose ids are in the
 * configured list are gathered into a FlyIconModelDto. The view DTO is that same object.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildAnimationOnPayLine
{
	public class WildAnimationOnPayLineDataBuilder: FeatureDataBuilderBase
	{
		private SlotParams _slotParams;
		private readonly IWinLineCombinationFilter _filter;
		private readonly int[] _iconsOnGeneralWinLine;

		public WildAnimationOnPayLineDataBuilder(IWinLineCombinationFilter filter, int[] iconsOnGeneralWinLine) 
		{
			_filter = filter;
			_iconsOnGeneralWinLine = iconsOnGeneralWinLine;
		}

		protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
		{
			// Base initialization runs first, so the base class is set up before the slot
			// parameters are read.
			base.OnInitialize(featureInitializeContext);

			// First() throws InvalidOperationException when SlotParameters is empty; any further
			// entries are ignored.
			_slotParams = featureInitializeContext.SlotParameters.First();
		}

		public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
		{
			return new FlyIconModelDto(GetWildIconsInWinLines(featureContext.CurrentResponse.Combination));
		}

		public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
		{
			// The model and view are one object here, and the cast throws if the model is not a
			// FlyIconModelDto.
			return (FlyIconModelDto) featureModelDto;
		}

		private List<ReelLinePositionIconInfo> GetWildIconsInWinLines(ICombinationModel combinationModel)
		{
			// ToList runs the filter and icon query once, so later reads of the DTO do not
			// re-evaluate it.
			return  combinationModel.GetAll().Where(l => _filter.Filter(l, _slotParams)).GetIconsByIconIds(_iconsOnGeneralWinLine).ToList();
		}
	}
}
