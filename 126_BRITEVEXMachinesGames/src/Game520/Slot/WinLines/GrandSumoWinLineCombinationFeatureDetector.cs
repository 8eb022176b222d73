/*
 * Decides whether win lines are shown for a spin, and suppresses them while a respin sequence is
 * running or has just ended.
 */
namespace BRITEVEX.Machines.Games.Game520.Slot.WinLines
{
    using System.Linq;

    using Machines.Slots.Games.Common.Features.FeatureEvent;
    using Machines.Slots.Games.Common.Features.WinLineCombination;
    using Machines.Slots.Games.Common.Features.WinLineCombination.Contract;


    public class GrandSumoWinLineCombinationFeatureDetector : WinLineCombinationFeatureDetector
    {

		private readonly IWinLineCombinationFilter _filter;

		/// <summary>
		/// The base detector gets no filter; the filter given here is kept and applied in
		/// CustomDetect instead.
		/// </summary>
		public GrandSumoWinLineCombinationFeatureDetector(IWinLineCombinationFilter filter = null)
			: base(null)
        {
			_filter = filter;
		}

		protected override bool CustomDetect(IResponseFeatureContext featureContext)
		{
			if (featureContext.CurrentResponse.Respin.NextSpinWillBeRespin || featureContext.CurrentResponse.Respin.WasLastRespin)
			{
				return false;
			}
			var model = featureContext.CurrentResponse.Combination;

			if (_filter != null)
			{
				// With a filter, any single combination that passes it is enough; without one,
				// HasCombination decides.
				return model.GetAll().Any(l => _filter.Filter(l, SlotParams));
			}

			return model.HasCombination;
		}
	}
}
