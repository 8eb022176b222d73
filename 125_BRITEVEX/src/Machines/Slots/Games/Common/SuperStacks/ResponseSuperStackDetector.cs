/*
 * Builds super-stack descriptions from the stacks reported in a spin response instead of searching
 * for them. Each reported stack's ordinal positions are turned into a rectangle, its cells and its
 * neighbouring matching icons. The minimum stack size is zero because no search is done.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.SuperStacks
{
    public class ResponseSuperStackDetector : BaseStackDetector
    {
        public ResponseSuperStackDetector(Size slotSize, List<int> wildIconIds)
            : base(new Size(0, 0), slotSize, wildIconIds)
        {
        }

        public SuperStackDescription GetSuperStack(SpinResponseEx response)
        {
            // GetSuperStacks returns at least one element in every case, so First never fails
            // here.
            return GetSuperStacks(response).First();
        }

        public SuperStackDescription[] GetSuperStacks(SpinResponseEx response)
        {
            var superstacks = response.SuperStacks;
            var reelsList = ConvertViewReelsToPlainList(response.ViewReels);

            // Must be filled before GetAdditionalStackItems runs, since the neighbour test reads
            // it.
            WinLinesIconCollection = response.WinLines
                .SelectMany(p => p.IconsIndexes)
                .Distinct().ToList();

            // No reported stacks yields a single description with nothing set.
            if (superstacks == null || superstacks.Length == 0)
            {
                return new[] { new SuperStackDescription() };
            }

            return superstacks.Select(s =>
            {
                // The first and last ordinals are taken as the top-left and bottom-right corners.
                // With width 5 and positions 6 through 13, the start is (1,1), the end is (3,2)
                // and the size is 3x2.
                var startPosition = GetIconPosition(s.positions.First());
                var finalPosition = GetIconPosition(s.positions.Last());

                var superStackDescription = new SuperStackDescription
                {
                    Multiplier = s.multiplier,
                    IconId = s.leadIconId,
                    Position = startPosition,
                    Size = new Size(finalPosition.X - startPosition.X + 1, finalPosition.Y - startPosition.Y + 1)
                };

                // Each reported ordinal must exist in the flattened reels, or First throws.
                superStackDescription.StackIcons.AddRange(s.positions.Select(p => reelsList.First(i => i.OrdinalNumber == p)));
                superStackDescription.AdditionalIcons.AddRange(GetAdditionalStackItems(reelsList, superStackDescription));

                return superStackDescription;
            }).ToArray();
        }

        /// <summary>
        /// Inverse of the row-major ordinal: column = n % width and row = n / width, so 13 in width
        /// 5 gives (3,2).
        /// </summary>
        private Point GetIconPosition(int ordinalNumber)
        {
            return new Point(ordinalNumber % ReelAreaSize.Width, ordinalNumber / ReelAreaSize.Width);
        }
    }
}
