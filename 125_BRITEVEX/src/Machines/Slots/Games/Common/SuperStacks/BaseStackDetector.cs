/*
 * Shared helpers for finding a rectangular "super stack" of one icon on the visible reels. The
 * reels are flattened into a row-major list whose index equals each icon's ordinal number, and
 * rectangles are cut out of that list by position and size. GetSuperStackIconId decides which
 * single icon a rectangle shows, with wilds counting as any icon. The win-line checks read
 * WinLinesIconCollection, which a subclass must fill from the spin's win lines before calling
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Slots.Games.Common.SuperStacks
{
    public abstract class BaseStackDetector
    {
        /// <summary>
        /// Sentinel meaning a group does not resolve to a single icon.
        /// </summary>
        protected const int EmptyIconId = -1;

        protected Size MinStackSize;
        protected Size ReelAreaSize;

        protected List<int> WildIconIds;
        /// <summary>
        /// Distinct ordinal numbers of every cell that appears on any win line.
        /// </summary>
        protected List<int> WinLinesIconCollection;

        protected BaseStackDetector(Size minStackSize, Size reelAreaSize, List<int> wildIconIds)
        {
            MinStackSize = minStackSize;
            ReelAreaSize = reelAreaSize;
            WildIconIds = wildIconIds;
        }

        /// <summary>
        /// Ordinal = row * reelCount + reel, i.e. row-major order; with 5 reels, reel 2 row 1 gets
        /// 1 * 5 + 2 = 7. After sorting, a list index equals its ordinal when all reels have the
        /// same row count.
        /// </summary>
        protected List<IconInfo> ConvertViewReelsToPlainList(List<List<int>> viewReels)
        {
            var iconList = new List<IconInfo>();

            for (var reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
                for (var rowIndex = 0; rowIndex < viewReels[reelIndex].Count; rowIndex++)
                {
                    iconList.Add(new IconInfo
                    {
                        IconId = viewReels[reelIndex][rowIndex],
                        ReelId = reelIndex,
                        RowId = rowIndex,
                        OrdinalNumber = rowIndex * viewReels.Count + reelIndex
                    });
                }

            iconList = iconList.OrderBy(p => p.OrdinalNumber).ToList();

            return iconList;
        }

        /// <summary>
        /// Takes subGroupSize.Height row slices, each starting at position.X + y *
        /// ReelAreaSize.Width and Width cells long. With width 5, position (1,0) and size 2x3 this
        /// yields ordinals 1-2, 6-7 and 11-12; ReelAreaSize.Width must equal the reel count.
        /// </summary>
        protected List<IconInfo> SelectIconSubgroup(List<IconInfo> sourceList, Point position, Size subGroupSize)
        {
            var stackItems = new List<IconInfo>();

            for (var y = position.Y; y < position.Y + subGroupSize.Height; y++)
                stackItems.AddRange(sourceList.GetRange(position.X + y * ReelAreaSize.Width, subGroupSize.Width));

            return stackItems;
        }

        /// <summary>
        /// Rules: null or empty gives EmptyIconId; one distinct id (a wild included) gives that id;
        /// otherwise wilds are removed, and no ids left gives the wild icon, one left gives it,
        /// more gives EmptyIconId. For example, {3, W, 3} resolves to 3.
        /// </summary>
        protected virtual int GetSuperStackIconId(List<IconInfo> iconsList)
        {
            if (iconsList == null || !iconsList.Any())
                return EmptyIconId;

            var uniqueIcons = iconsList.Select(p => p.IconId).Distinct().ToList();

            if (uniqueIcons.Count == 1)
                return uniqueIcons[0];

            var baseIconsId = uniqueIcons.Except(WildIconIds).ToList();

            switch (baseIconsId.Count)
            {
                case 0:
                    return GetWildIcon();
                case 1:
                    return baseIconsId[0];
                default:
                    return EmptyIconId;
            }
        }

        /// <summary>
        /// A stack qualifies only if every one of its cells lies on some win line.
        /// </summary>
        protected virtual bool WinLinesContainStackIcons(IEnumerable<IconInfo> stack)
        {
            return stack.All(p => IsWinLineIcon(p.OrdinalNumber));
        }

        /// <summary>
        /// The argument is compared with ordinal numbers from the win lines.
        /// </summary>
        protected bool IsWinLineIcon(int drawId)
        {
            return WinLinesIconCollection.Contains(drawId);
        }

        protected bool IsWild(int iconId)
        {
            return WildIconIds.Contains(iconId);
        }

        /// <summary>
        /// Picks the line with the highest win, ties going to the one with the most icons, maps its
        /// indexes through viewReels (which must be the ordinal-ordered list) and returns its first
        /// non-wild icon. If that line is all wilds, the wild icon is returned. winLines must be
        /// non-empty because Max throws on an empty sequence.
        /// </summary>
        protected int GetIconIdForStackedWild(List<Line> winLines, List<IconInfo> viewReels)
        {
            var newIconId = GetWildIcon();

            var maxWinAmount = winLines.Max(p => p.WinAmount);
            var resultWinLineWildIndexes = winLines
                .Where(p => p.WinAmount == maxWinAmount)
                .OrderByDescending(p => p.IconsIndexes.Count)
                .First()
                .IconsIndexes
                .Select(p => viewReels[p].IconId)
                .Except(WildIconIds)
                .ToList();

            if (resultWinLineWildIndexes.Count > 0)
                newIconId = resultWinLineWildIndexes[0];

            return newIconId;
        }

        /// <summary>
        /// Collects icons outside the stack that show the stack's icon or a wild and lie on a win
        /// line; no adjacency test is made.
        /// </summary>
        protected IEnumerable<IconInfo> GetAdditionalStackItems(IEnumerable<IconInfo> iconList, SuperStackDescription superStackDescription)
        {
            var additionalIcons = new List<IconInfo>();
            var superStackItemsAdditionalNeigbours = iconList.Except(superStackDescription.StackIcons).ToList();

            if (superStackItemsAdditionalNeigbours.Count > 0)
                additionalIcons.AddRange(superStackItemsAdditionalNeigbours.Where(p => IconIsSurroundingForStack(p, superStackDescription)));

            return additionalIcons;
        }

        protected bool IconIsSurroundingForStack(IconInfo icon, SuperStackDescription superStackDescription)
        {
            return (icon.IconId == superStackDescription.IconId || IsWild(icon.IconId)) && IsWinLineIcon(icon.OrdinalNumber);
        }

        /// <summary>
        /// Uses the first configured wild, so WildIconIds must not be empty.
        /// </summary>
        protected virtual int GetWildIcon()
        {
            return WildIconIds[0];
        }
    }
}
