/*
 * Decides whether a spin's response triggers the win-lines feature. Without a filter it relies on
 * the combination model's HasCombination; with a filter, at least one combination must pass it.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	public class WinLineCombinationFeatureDetector : FeatureDetectorBase
	{
		private readonly IWinLineCombinationFilter _filter;
		protected SlotParams SlotParams;

		public WinLineCombinationFeatureDetector(IWinLineCombinationFilter filter = null)
		{
			_filter = filter;
		}

		protected override void OnInitialize(IFeatureInitializeDataContext initializeContext)
		{
			// Only the first slot params entry is kept, and First() throws if the list is empty.
			// OnInitialize must run before CustomDetect so that the filter receives SlotParams.
			SlotParams = initializeContext.SlotParameters.First();
		}

		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			ICombinationModel combination = featureContext.CurrentResponse.Combination;

			if(_filter != null)
			{
				return combination.GetAll().Any(l => _filter.Filter(l, SlotParams));
			}
			
			return combination.HasCombination;
		}
	}
}
