/*
 * Works out, per configured row, whether exactly one non-sticky icon remains after a spin, and
 * records which icons should start or stop being highlighted. For each row it compares the current
 * response's non-sticky icons in that row with the previous response's. A single remaining icon is
 * marked true. A row that drops from one icon to none has its former position marked false. The
 * resulting LastIconInRowDto is passed straight through as the view DTO.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.LastIconInRowAnticipation
{
    class LastIconInRowAnticipationDataBuilder : FeatureDataBuilderBase
    {
        /// <summary>
        /// Row index to the icon positions in that row. The loop reads keys 0 through Count-1, so
        /// the keys must be consecutive from 0 or the lookup throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, int[]> _iconsRows;

        public LastIconInRowAnticipationDataBuilder(Dictionary<int, int[]> iconsRows)
        {
            _iconsRows = iconsRows;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var responseIcons = GetIconsByResponse(featureContext.CurrentResponse);
            var previousResponseIcons = GetIconsByResponse(featureContext.PreviousResponse);

            // CurrentResponse is dereferenced here, so only the previous response may be null.
            // ExceptWith below matches sticky entries through ReelLinePositionIconInfo equality.
            var stickyIcons = new HashSet<ReelLinePositionIconInfo>(featureContext.CurrentResponse.StickyIcons.StickyIcons);

            var currentResponseAnticipationIconsPositions = new Dictionary<ReelLinePositionIconInfo, bool>();
            var isFirstAppearance = false;

            for (int i = 0; i < _iconsRows.Count; i++)
            {
                // The lambdas capture the loop variable i, which is safe because the Where results
                // are consumed into the HashSet right away.
                var currentResponseIcons = new HashSet<ReelLinePositionIconInfo>(responseIcons.Where(iconInfo => _iconsRows[i].Contains(iconInfo.Position)));
                var previousResponseIconsInCurrentRow = new HashSet<ReelLinePositionIconInfo>(previousResponseIcons.Where(iconInfo => _iconsRows[i].Contains(iconInfo.Position)));
                currentResponseIcons.ExceptWith(stickyIcons);

                HashSet<ReelLinePositionIconInfo> noStickyHiddenInPreviousResponseIconsInCurrentRow = null;

                if (featureContext.PreviousResponse != null)
                {
                    noStickyHiddenInPreviousResponseIconsInCurrentRow = new HashSet<ReelLinePositionIconInfo>(
                        featureContext.PreviousResponse.StickyIcons.StickyIcons.Where(iconInfo => _iconsRows[i].Contains(iconInfo.Position)));
                    previousResponseIconsInCurrentRow.ExceptWith(noStickyHiddenInPreviousResponseIconsInCurrentRow);
                }

                // Example: the row holds positions {0,1,2}. Now only position 1 holds a non-sticky
                // icon, and the previous spin had non-sticky icons at 0 and 1. The count is 1, so
                // position 1 is marked true, and the previous count of 2 sets isFirstAppearance.
                if (currentResponseIcons.Count == 1)
                {
                    if (previousResponseIconsInCurrentRow.Count > 1)
                    {
                        isFirstAppearance = true;
                    }

                    currentResponseAnticipationIconsPositions.Add(currentResponseIcons.First(), true);
                }
                else if (currentResponseIcons.Count == 0 && previousResponseIconsInCurrentRow.Count == 1)
                {
                    var disablePosition = previousResponseIconsInCurrentRow.First().Position;
                    // Uses the current response's icon at the old position as the key. First()
                    // throws if the current response has no icon at that position.
                    currentResponseAnticipationIconsPositions.Add(responseIcons.First(iconInfo => iconInfo.Position == disablePosition), false);
                }
            }

            return new LastIconInRowDto(currentResponseAnticipationIconsPositions, isFirstAppearance);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (LastIconInRowDto)featureModelDto;
        }

        private static IReadOnlyList<ReelLinePositionIconInfo> GetIconsByResponse(SpinResponseEx response)
        {
            // A null response, such as a missing previous spin, yields an empty list, so the row
            // filters produce empty sets.
            return response?.Icons ?? new List<ReelLinePositionIconInfo>();
        }
    }
}
