using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	/// <summary>
	/// Win-lines feature set with one detector, one data builder and one action source per engine.
	/// Each is keyed by engine index from 0 to EnginesCount-1.
	/// </summary>
	public class MultiEngineWinLineCombinationFeatureSet : WinLineCombinationFeatureSet
	{
		protected readonly bool WithJoints;
		protected readonly int EnginesCount;
		protected readonly WinLinesMapping[] WinLinesMapping;
		protected readonly IWinLineCombinationFilter Filter;
		protected readonly IComparer<CombinationInfo> Sorter;
		/// <summary>
		/// Public and not readonly. Set it before the action sources are created, or they will
		/// receive null.
		/// </summary>
		public int[] TallIcons;
		private readonly DataBuilder _mainBuilder;

		/// <summary>
		/// minLineLength (452: 1), minMatchesToWin and showIconGroupsWin (430: 1, true) are forms the machines call; the win
		/// lines are those of the response whatever they say: they are stored only (nothing reads them). The others are
		/// the other names the machines call it with: winLineCombinationFilter, currentWinDataComparer and
		/// defaultDataBuilder are the filter, sorter and main builder by other names (used where those are not given);
		/// trimValuesAfter (513), winDataIndex and modifyRandomResults (13487) are stored only (nothing reads them).
		/// </summary>
		public MultiEngineWinLineCombinationFeatureSet( WinLinesMapping[] winLinesMapping, IIconsProvider iconsOnGeneralWin = null, int[] specialIconsWithSound = null, int enginesCount = 1, IWinLineCombinationFilter filter = null, IComparer<CombinationInfo> sorter = null, bool withJoints = true, DataBuilder mainBuilder = null, int minLineLength = 0, int minMatchesToWin = 0, bool showIconGroupsWin = false,
			int trimValuesAfter = -1, int winDataIndex = 0, IWinLineCombinationFilter winLineCombinationFilter = null, IComparer<CombinationInfo> currentWinDataComparer = null, bool modifyRandomResults = false, DataBuilder defaultDataBuilder = null ) : base(iconsOnGeneralWin, specialIconsWithSound)
		{
			MinLineLength = minLineLength;
			MinMatchesToWin = minMatchesToWin;
			ShowIconGroupsWin = showIconGroupsWin;
			EnginesCount = enginesCount;
			WinLinesMapping = winLinesMapping;
			Filter = filter ?? winLineCombinationFilter;
			Sorter = sorter ?? currentWinDataComparer;
			WithJoints = withJoints;
			_mainBuilder = mainBuilder ?? defaultDataBuilder;
			TrimValuesAfter = trimValuesAfter;
			WinDataIndex = winDataIndex;
			ModifyRandomResults = modifyRandomResults;
		}

		public int TrimValuesAfter { get; }

		public int WinDataIndex { get; }

		public bool ModifyRandomResults { get; }

		/// <summary>
		/// Added (machine 502's form, no icons on general win): the win lines mapping, the special icons with sound,
		/// the engines count and the filter.
		/// </summary>
		public MultiEngineWinLineCombinationFeatureSet( WinLinesMapping[] winLinesMapping, int[] specialIconsWithSound, int enginesCount, IWinLineCombinationFilter filter )
			: this( winLinesMapping, null, specialIconsWithSound, enginesCount, filter )
		{
		}

		/// <summary>
		/// Added (the form of machines 491 and 13522): the wild icons are the icons shown on a general win; the priority is
		/// stored only (nothing in the tree reads it).
		/// </summary>
		public MultiEngineWinLineCombinationFeatureSet( WinLinesMapping[] winLinesMapping, int[] wildIconsIds, int priority = 0, int enginesCount = 1 )
			: this( winLinesMapping, new DefaultIconsProvider( wildIconsIds ), null, enginesCount )
		{
			Priority = priority;
		}

		/// <summary>
		/// Added (machine 490's form, by its parameter names): the set covers the engines up to the last one named; the
		/// engines named and the primary engine's lines count are stored only (the per-engine builders read the mapping).
		/// The engines are an enumerable only to set this form apart from the first one.
		/// </summary>
		public MultiEngineWinLineCombinationFeatureSet( WinLinesMapping[] linesMapping, IIconsProvider iconsProvider, IEnumerable<int> engineIdxs, int primaryEngineLinesCount, IWinLineCombinationFilter filter )
			: this( linesMapping, iconsProvider, null, System.Linq.Enumerable.Max( engineIdxs ) + 1, filter )
		{
			EngineIdxs = System.Linq.Enumerable.ToArray( engineIdxs );
			PrimaryEngineLinesCount = primaryEngineLinesCount;
		}

		public int Priority { get; }

		public int MinLineLength { get; }

		public int MinMatchesToWin { get; }

		public bool ShowIconGroupsWin { get; }

		public int[] EngineIdxs { get; }

		public int PrimaryEngineLinesCount { get; }

		public override bool ShouldWriteLog
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Every engine gets an unfiltered detector, so a filter given here affects only the data
		/// builders, not detection.
		/// </summary>
		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			Dictionary<int, FeatureDetectorBase> winLineDetectors = new Dictionary<int, FeatureDetectorBase>();

			for(int i = 0; i < EnginesCount; i++)
			{
				winLineDetectors.Add(i, CreateCombinationFeatureDetector());
			}

			return new MultiEngineFeatureDetector(winLineDetectors);
		}

		protected virtual FeatureDetectorBase CreateCombinationFeatureDetector()
		{
			return new WinLineCombinationFeatureDetector();
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			Dictionary<int, FeatureDataBuilderBase> builders = new Dictionary<int, FeatureDataBuilderBase>();

			for(int i = 0; i < EnginesCount; i++)
			{
				builders.Add(i, CreateCombinationFeatureDataBuilder(i));
			}

			return new MultiEngineFeatureDataBuilder<Dto.WinLines.WinLineDto>(builders);
		}

		protected virtual FeatureDataBuilderBase CreateCombinationFeatureDataBuilder( int engine )
		{
			// WinLinesMapping must have at least EnginesCount entries. Otherwise an index outside
			// the array throws.
			return new WinLineCombinationDataBuilder(IconsOnGeneralWin, WinLinesMapping[engine], engine, Filter, Sorter, WithJoints, _mainBuilder);
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			Dictionary<int, FeatureActionSourceBase> builders = new Dictionary<int, FeatureActionSourceBase>();

			for(int i = 0; i < EnginesCount; i++)
			{
				builders.Add(i, CreateCombinationFeatureActionSource());
			}

			return new MultiEngineFeatureActionSource<Dto.WinLines.WinLineDto>(builders);
		}

		protected virtual FeatureActionSourceBase CreateCombinationFeatureActionSource()
		{
			return new DefaultWinLinesFeatureActionSource(SpecialIconsWithSound, TallIcons);
		}
	}
}
