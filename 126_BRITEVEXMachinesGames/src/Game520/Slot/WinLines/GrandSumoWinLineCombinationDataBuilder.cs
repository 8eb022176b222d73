namespace BRITEVEX.Machines.Games.Game520.Slot.WinLines
{
    #region Using directives
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Machines.Networking.Infos;
    using Machines.Slots.Components.MultiEngine;
    using Machines.Slots.Games.Common.Features.Dto;
    using Machines.Slots.Games.Common.Features.Dto.Icons;
    using Machines.Slots.Games.Common.Features.ExpandingWild;
    using Machines.Slots.Games.Common.Features.ExpandingWild.Dtos;
    using Machines.Slots.Games.Common.Features.FeatureEvent;
    using Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
    using Machines.SlotEngine.Builders;

    using Monosyne.Ext;

    using BRITEVEX.GameNRE.Model;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
    using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;


    #endregion

    /// <summary>
    /// Билдер для создания линий поведения в Gran Sumo
    /// </summary>
    public class GrandSumoWinLineCombinationDataBuilder : WinLineCombinationDataBuilder
    {
		/// <summary>
		/// Wild icon Id
		/// </summary>
		private const int WildIconIndex = 61;

		/// <summary>
		/// Configuration for current game.
		/// </summary>
		private readonly ISlotComponents520Configuration _configuration;

        #region Constructor
        /// <summary>
        /// Stores the game configuration, which supplies the wild ids used when collecting
        /// expanding wilds; all other arguments pass through to the base builder.
        /// </summary>
        public GrandSumoWinLineCombinationDataBuilder(
			ISlotComponents520Configuration configuration,
			IIconsProvider iconsOnGeneralWin,
			WinLinesMapping? winLinesMapping = null,
            int gameFieldIndex = 0, 
			IWinLineCombinationFilter filter = null, 
			IComparer<CombinationInfo> sorter = null,
			bool withJoints = true,
			DataBuilder mainBuilder = null)
			: base(iconsOnGeneralWin, winLinesMapping, gameFieldIndex, filter, sorter, withJoints, mainBuilder)
        {
			_configuration = configuration;
		}
		#endregion

		#region Overrides of WinLineCombinationDataBuilder
		public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
			// Relies on the base result being a WinLineDto; its animation items, name, line config
			// and reel sound model are copied unchanged into the game's DTO.
			WinLineDto winLineDto = base.CustomCalculateModelDto(featureContext) as WinLineDto;

			return new GrandSumoWinLineDto(GetWildIconsInWinLines(featureContext), winLineDto.AnimationAllLinesDataItem, winLineDto.AnimationFramedLinesDataItems, winLineDto.AnimationName, winLineDto.LineConfigInfo, winLineDto.ReelSoundModel);
		}

        protected override CombinationInfo[] GetWinLines(IResponseFeatureContext featureContext)
        {
            CombinationInfo[] infos = featureContext.CurrentResponse.Combination.GetAll().ByGameFields(GameFieldIndex).Select(CorrectLineIdByGameField).ToArray();

            if (Filter != null)
            {
                infos = infos.Where(l => Filter.Filter(l, SlotParams)).ToArray();
            }

            if (Sorter != null)
            {
                Array.Sort(infos, Sorter);
            }

			// Runs after filtering and sorting, so which lines appear and in what order is already
			// fixed, and only their icon lists change.
			for (int index=0;index< infos.Length; index++)
			{
				CombinationInfo info = infos[index];
				if (info.Icons.Any(i => i.IconId == WildIconIndex))
				{
					if (info.Icons.FirstOrDefault(i => i.IconId == WildIconIndex && i.LineIndex == 0) == null)
					{
						ReelLinePositionIconInfo firstWild = info.Icons.First(i => i.IconId == WildIconIndex);
						List<ReelLinePositionIconInfo> icons = new List<ReelLinePositionIconInfo>();
						foreach (ReelLinePositionIconInfo item in info.Icons)
						{
							icons.Add(item);
						}
						// The added icon goes on line 0 of the same game field as the first wild.
						icons.Add(new ReelLinePositionIconInfo(firstWild.ReelIndex, 0, GetLeadIconPosition(firstWild), WildIconIndex, firstWild.GameFieldIndex));
						// The replacement CombinationInfo is built from the original Id and LineId
						// plus the extended icon list, and it takes the same slot in the array.
						infos[index] = new CombinationInfo(new NreCombinationInfo() { id = infos[index].Id, lineId = infos[index].LineId }, icons);
					}
				}
			}

			return infos;
        }

		private int GetLeadIconPosition(ReelLinePositionIconInfo wildIcon)
		{
			if (wildIcon.LineIndex == 1)
			{
				return wildIcon.Position - 10;
			}
			else
			{
				return wildIcon.Position - 20;
			}
		}


		/// <summary>
		/// Метод для сбора всех вайлд иконок, которые участвуют в линиях выигрыша
		/// </summary>
		/// <returns>Коллекцию расширяющихся диких символов</returns>
		private List<ExpandingWildDto> GetWildIconsInWinLines(IResponseFeatureContext featureContext)
		{
			// Any remaining free spins select the free-spin expanded wild id; otherwise the
			// base-game id is used, both here and when filtering reel icons below.
			bool isFreeSpin = featureContext.CurrentResponse.TotalFreeSpins > 0;
			NreUpgradeWinInfo[] wildInfos = featureContext.GetCurrentFeaturesTriggers().ByTrigger("ICON_REPLACEMENT").ToArrayOrSelf().GetChangeIconValues().Where(info => info.fromIcon == _configuration.WildIconIndex).ToArrayOrSelf();

			List<NreUpgradeWinInfo> expandedWildInfos = ExpandingWildUtil.GetExpandedInfos(featureContext.CurrentResponse, isFreeSpin ? _configuration.WildIconFsExpandedIndex : _configuration.WildIconBgExpandedIndex);

			int[] wildPositions = expandedWildInfos.Select(z => z.position).ToArrayOrSelf();
			List<ReelLinePositionIconInfo> wildIcons = featureContext.CurrentResponse.Icons.ByPositions(wildPositions).ToList();

			List<ExpandingWildDto> expandingIndexes = new List<ExpandingWildDto>();
			foreach (NreUpgradeWinInfo wildInfo in wildInfos)
			{
				// First throws if the response has no icon at the trigger's position.
				ReelLinePositionIconInfo wild = featureContext.CurrentResponse.Icons.ByPositions(wildInfo.position).First();
				ReelLinePositionIconInfo expandingIcon = new ReelLinePositionIconInfo(wild.ReelIndex, wild.LineIndex, wild.Position, wildInfo.fromIcon, wild.GameFieldIndex);

				// Wilds that no winning line passes through are skipped and get no DTO.
				if (WinLinesContainsExpandingWildIcon(featureContext.CurrentResponse, expandingIcon))
				{
					List<ReelLinePositionIconInfo> infos = wildIcons
						.ByGameFields(expandingIcon.GameFieldIndex)
						.ByReels(expandingIcon.ReelIndex)
						.ByIconIds(isFreeSpin ? _configuration.WildIconFsExpandedIndex : _configuration.WildIconBgExpandedIndex).ToList();

					Dictionary<ReelLinePositionIconInfo, ReelLinePositionIconInfo> replacedIcons = new Dictionary<ReelLinePositionIconInfo, ReelLinePositionIconInfo>();

					foreach (ReelLinePositionIconInfo info in infos)
					{
						// Looks up the expanded entry at the wild's own position and uses its
						// fromIcon for every icon on that reel; First throws if no such entry
						// exists.
						var spinDataItem = expandedWildInfos.First(z => z.position == expandingIcon.Position);
						ReelLinePositionIconInfo fromIcon = new ReelLinePositionIconInfo(info.ReelIndex, info.LineIndex, info.Position, spinDataItem.fromIcon, 0);

						// Keys are new icon records on game field 0 that carry the pre-expansion
						// icon id; values are the expanded icons that the action source later
						// animates.
						replacedIcons[fromIcon] = info;
					}

					ExpandingWildDto wildItem = new ExpandingWildDto(expandingIcon, replacedIcons);
					expandingIndexes.Add(wildItem);
				}
			}

			return expandingIndexes;
		}

		/// <summary>
		/// Определяет содержала хотя бы одна выигрышная комбинация расширяющийся дикий символ
		/// </summary>
		/// <param name="spinResponse">Результат спина</param>
		/// <param name="expandingIcon">Расширяющийся дикий символ</param>
		/// <returns>True - если хотя бы одна из линий выигрыша содержит расширяющийся дикий символ</returns>
		private bool WinLinesContainsExpandingWildIcon(SpinResponseEx spinResponse, ReelLinePositionIconInfo expandingIcon)
		{
			// True when any win line among all combinations includes an icon at the expanding
			// icon's location.
			return spinResponse.Combination.GetAll().GetWinLines().ByIconLocations(expandingIcon).Any();
		}
		#endregion
	}
}//GrandSumoWinLineCombinationDataBuilder
