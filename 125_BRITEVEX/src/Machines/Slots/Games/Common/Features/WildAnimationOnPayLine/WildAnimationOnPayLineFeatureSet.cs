/*
 * Assembles the wild-on-payline feature from three parts: a win-line combination detector, the
 * data builder and the action source. One filter instance goes to both the detector and the data
 * builder, so the lines that trigger the feature are the same lines its icons are taken from. The
 * icon ids go to the data builder and the bell sound node id goes to the action source.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildAnimationOnPayLine
{
	public class WildAnimationOnPayLineFeatureSet: FeatureSetBase
	{
		private readonly int[] _iconsOnGeneralWinLine;
		private readonly IWinLineCombinationFilter _filter;

		public override string Id => "WildAnimationOnPayLineFeatureSetId";
	    /// <summary>
	    /// The two-argument constructor keeps this default, and the three-argument constructor
	    /// replaces it with the id it is given.
	    /// </summary>
	    private readonly string _bellSoundNodeId = "wild_trigger_bell";

		public WildAnimationOnPayLineFeatureSet(int[] iconsOnGeneralWinLine, IWinLineCombinationFilter filter)
		{
			_iconsOnGeneralWinLine = iconsOnGeneralWinLine;
			_filter = filter;
		}

		public WildAnimationOnPayLineFeatureSet(int[] iconsOnGeneralWinLine, IWinLineCombinationFilter filter, string bellSoundNodeId)
		{
			_iconsOnGeneralWinLine = iconsOnGeneralWinLine;
			_filter = filter;
            _bellSoundNodeId = bellSoundNodeId;
        }

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new WinLineCombinationFeatureDetector(_filter);
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new WildAnimationOnPayLineDataBuilder(_filter, _iconsOnGeneralWinLine);
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new WildAnimationOnPayLineActionSource(_bellSoundNodeId);
		}
	}
}
