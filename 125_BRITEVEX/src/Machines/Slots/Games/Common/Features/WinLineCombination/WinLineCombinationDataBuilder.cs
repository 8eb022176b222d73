/*
 * Turns a spin's winning combinations for one game field into line-animation data. GetWinLines
 * takes the combinations for this field, renumbers their line ids and optionally filters and sorts
 * them. It can also save the winning icons to a main data builder. The same ordered array then
 * feeds two things: a single "all lines" item and one framed item per combination. Both go into
 * BuildWinLineDto. _withJoints switches between drawing model lines and drawing icon frames
 * without lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine.BaseGame;
using ReelsEngine.Lines;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	public class WinLineCombinationDataBuilder : WinLinesCombinationDataBuilderBase
	{
		/// <summary>
		/// Index passed to ByGameFields to choose this builder's combinations.
		/// </summary>
		protected readonly int GameFieldIndex;
		/// <summary>
		/// When null, line ids are left as the server sent them.
		/// </summary>
		private readonly WinLinesMapping? _winLinesMapping;
		protected readonly IWinLineCombinationFilter Filter;
		protected readonly IComparer<CombinationInfo> Sorter;
		private readonly bool _withJoints;
		private readonly DataBuilder _mainBuilder;

		public WinLineCombinationDataBuilder( IIconsProvider iconsOnGeneralWin, WinLinesMapping? winLinesMapping = null, int gameFieldIndex = 0, IWinLineCombinationFilter filter = null, IComparer<CombinationInfo> sorter = null, bool withJoints = true, DataBuilder mainBuilder=null) : base(iconsOnGeneralWin)
		{
			_winLinesMapping = winLinesMapping;
			GameFieldIndex = gameFieldIndex;
			Filter = filter;
			Sorter = sorter;
			_withJoints = withJoints;
			_mainBuilder = mainBuilder;
		}

		/// <summary>
		/// The all-lines item and the per-line list are both built from the same array, so the
		/// per-line items follow the sorted order.
		/// </summary>
		public override IFeatureModelDto CustomCalculateModelDto( IResponseFeatureContext featureContext )
		{
			var winLines = GetWinLines(featureContext);
			var allLinesAnimationDataItem = CreateAllLinesAnimationDataItem(winLines, featureContext.CurrentResponse);
			var onlyLinesAnimationDataItems = CreateFramedLinesAnimationDataItems(winLines);

			return BuildWinLineDto(featureContext, onlyLinesAnimationDataItems, allLinesAnimationDataItem);
		}

		protected virtual CombinationInfo[] GetWinLines( IResponseFeatureContext featureContext )
		{
			// Renumbering happens before filtering, so a filter sees line ids that are local to
			// this field.
			var winLineInfos = featureContext.CurrentResponse.Combination.GetAll().ByGameFields(GameFieldIndex).Select(CorrectLineIdByGameField).ToArray();

			if(Filter != null)
			{
				winLineInfos = winLineInfos.Where(l => Filter.Filter(l, SlotParams)).ToArray();
			}

			if(Sorter != null)
			{				
				// Array.Sort is not stable, so combinations that the sorter ranks equal can change
				// order.
				Array.Sort(winLineInfos, Sorter);
			}

			if(_mainBuilder!=null)
			{
				// Saved after filtering and sorting, so the stored icons match the lines that are
				// shown.
				List < Dictionary<string, int>> winIcons = GetWinIcons(winLineInfos);
				_mainBuilder.Save("winIcons", winIcons);
				_mainBuilder.Save("isWinIcons", true);
			}
			return winLineInfos;
		}

		/// <summary>
		/// Lists each winning position once, in line order. The first line to reach a position
		/// supplies its icon, line and reel. Example: line A at positions 2 and 7, then line B at 7
		/// and 12, gives entries for 2, 7 (from A) and 12.
		/// </summary>
		private List<Dictionary<string, int>> GetWinIcons(CombinationInfo[] winLines)
		{
			var iconsInfo = new List <Dictionary<string, int>>();
			var positions = new List<int>();
			for ( int line = 0; line < winLines.Length; line++ )
			{
				for( int iconNumber = 0; iconNumber < winLines[line].Icons.Count; iconNumber++ )
				{
					var iconInfo = new Dictionary<string, int>
					{
						{ "position", winLines[line].Icons[iconNumber].Position },
						{ "iconId", winLines[line].Icons[iconNumber].IconId },
						{ "line",  winLines[line].Icons[iconNumber].LineIndex },
						{ "reel", winLines[line].Icons[iconNumber].ReelIndex }
					};
					if (!positions.Contains(winLines[line].Icons[iconNumber].Position))
					{
						iconsInfo.Add(iconInfo);
						positions.Add(winLines[line].Icons[iconNumber].Position);
					}
				}
			}
			return iconsInfo;
		}

		protected CombinationInfo CorrectLineIdByGameField( CombinationInfo combination )
		{
			if(!_winLinesMapping.HasValue)
			{
				return combination;
			}

			// Only id and lineId are set on the new info. The icons list is reused rather than
			// copied.
			return new CombinationInfo(new NreCombinationInfo
			{
				id = combination.Id,
				lineId = combination.LineId == 0 ? 0 : combination.LineId - _winLinesMapping.Value.SequentialStartingIndex + 1
			}, combination.Icons);
		}

		private AnimationLinesDataItem CreateAllLinesAnimationDataItem( CombinationInfo[] winLines, SpinResponseEx response )
		{
			ColoringLineComparer comparer = new ColoringLineComparer();

			AnimationLinesDataItem animationLinesDataItem = new AnimationLinesDataItem();

			IEnumerable<ColoringLine> withoutLine = null;

			foreach ( var winLine in winLines )
			{
				var combination = winLine;

				// Line ids are 1-based, while LineModel takes a 0-based index. This is why ids
				// must already be renumbered for the field.
				if ( combination.LineId != 0 && _withJoints)
				{
					animationLinesDataItem.LinesBatch.Add(LineModel.GetLine(winLine.LineId - 1));
				}

				if (!_withJoints)
				{
					var withoutLineDataItem = new AnimationLinesDataItem();
					AddIconsFrames(withoutLineDataItem, winLine.Icons, null, true);
					// Each line's frames are built in a scratch item and merged with
					// ColoringLineComparer, so a frame shared by two lines appears once. Union is
					// deferred and is evaluated at the AddRange below.
					withoutLine = withoutLine == null ? withoutLineDataItem.LinesBatch : withoutLine.Union(withoutLineDataItem.LinesBatch, comparer);
				}
				// Runs for every combination, including line-0 combinations, which add no model
				// line.
				AddAdditionalIconsBatches(animationLinesDataItem, combination.Icons, response);
			}

			if(withoutLine != null)
			{
				animationLinesDataItem.LinesBatch.AddRange(withoutLine);
			}

			return animationLinesDataItem;
		}

		private List<AnimationLinesDataItem> CreateFramedLinesAnimationDataItems( CombinationInfo[] winLines )
		{
			List<AnimationLinesDataItem> lineDataItems = new List<AnimationLinesDataItem>();

			foreach ( var winLine in winLines )
			{
				// Produces one item per combination. Line-0 combinations, special lines and the
				// no-joints mode draw icon frames only; other combinations draw the model line at
				// index LineId − 1.
				if (winLine.LineId == 0 || IsSpecialLine(winLine) || !_withJoints)
				{
				    lineDataItems.Add(CreateWithoutLineDataItem(winLine));
				}
				else
				{
				    lineDataItems.Add(CreateExcludedLineDataItem(winLine));
				}
			}

			return lineDataItems;
		}

		private AnimationLinesDataItem CreateWithoutLineDataItem( CombinationInfo winLine )
		{
			var dataItem = new AnimationLinesDataItem();

			AddIconsFrames(dataItem, winLine.Icons, null, !_withJoints);
			AddIconsAnimations(dataItem, winLine.Icons, null);

			return dataItem;
		}

		private AnimationLinesDataItem CreateExcludedLineDataItem( CombinationInfo winLine )
		{
			var excludedLineIndex = winLine.LineId - 1;

			return GetAnimationLinesDataItem(winLine.Icons, excludedLineIndex);
		}
	}
}
