/*
 * Multi-engine win-line feature set whose per-engine action sources also take a frame drawable
 * index and a no-win fade depth. Detection and data building are inherited unchanged.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	public class MultiEngineWinLineV2CombinationFeatureSet : MultiEngineWinLineCombinationFeatureSet
	{
		private readonly int _frameDrawableIndex;
		private readonly double _noWinFadeDepth;

		/// <summary>
		/// noWinFadeDepth defaults to 0.8. Only the first eight base parameters are forwarded, so
		/// the rest keep the base defaults.
		/// </summary>
		public MultiEngineWinLineV2CombinationFeatureSet( WinLinesMapping[] winLinesMapping, int frameDrawableIndex = 0, double noWinFadeDepth = 0.8, IIconsProvider iconsOnGeneralWin = null, int[] specialIconsWithSound = null, int enginesCount = 1, IWinLineCombinationFilter filter = null, IComparer<CombinationInfo> sorter = null, bool withJoints = true, SlotEngine.Builders.DataBuilder mainBuilder = null ) : base(winLinesMapping, iconsOnGeneralWin, specialIconsWithSound, enginesCount, filter, sorter, withJoints, mainBuilder)
		{
			_frameDrawableIndex = frameDrawableIndex;
			_noWinFadeDepth = noWinFadeDepth;
		}

		/// <summary>
		/// Called once per engine. TallIcons is read at this point, so it must be set before the
		/// action source is created.
		/// </summary>
		protected override FeatureActionSourceBase CreateCombinationFeatureActionSource()
		{
			return new DefaultWinLinesV2FeatureActionSource(SpecialIconsWithSound, TallIcons, _frameDrawableIndex, _noWinFadeDepth);
		}
	}
}
