/*
 * Single-engine win-lines feature with the id "Win Lines". It wires a detector, a data builder and
 * an action source together. The same filter goes to both the detector and the builder, so
 * detection and the displayed lines agree.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	public class WinLineCombinationFeatureSet : FeatureSetBase
	{
		protected readonly IIconsProvider IconsOnGeneralWin;
		protected readonly int[] SpecialIconsWithSound;
		private readonly IWinLineCombinationFilter _filter;
		private readonly IComparer<CombinationInfo> _sorter;

		public WinLineCombinationFeatureSet( IIconsProvider iconsOnGeneralWin = null, int[] specialIconsWithSound = null, IWinLineCombinationFilter filter = null, IComparer<CombinationInfo> sorter = null )
		{
			IconsOnGeneralWin = iconsOnGeneralWin;
			SpecialIconsWithSound = specialIconsWithSound;
			_filter = filter;
			_sorter = sorter;
		}

		public override string Id
		{
			get { return "Win Lines"; }
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			// No tall icons are passed; only the special icons with sound.
			return new DefaultWinLinesFeatureActionSource(SpecialIconsWithSound, null);
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			// A null mapping leaves line ids as received. Game field 0 is used, joints stay on,
			// and no main builder is given.
			return new WinLineCombinationDataBuilder(IconsOnGeneralWin, null, 0, _filter, _sorter);
		}

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new WinLineCombinationFeatureDetector(_filter);
		}
	}
}
