/*
 * A super-stack detector that also accepts a stack mixing an icon with its "double" variant. A
 * double variant's id is the base id plus a fixed offset. Both forms are reported as the base id,
 * and the wild icon used here is the highest wild id.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common.SuperStacks
{
    public class DoubleIconsSuperStackDetector : SuperStackDetector
    {
        private readonly List<int> _doubleIcons;
        private readonly int _dubleIdOffset;

        public DoubleIconsSuperStackDetector(Size minStackSize, Size reelAreaSize, List<int> wildIconIds, List<int> doubleIcons, int dubleIdOffset) 
            : base(minStackSize, reelAreaSize, wildIconIds)
        {
            _doubleIcons = doubleIcons;
            _dubleIdOffset = dubleIdOffset;
        }

        /// <summary>
        /// Same rules as the base, plus one case: when exactly two non-wild ids remain and one is
        /// listed in _doubleIcons and equals the other plus the offset, the lower id wins. For
        /// example, with offset 100, {4, 104} resolves to 4 when 104 is listed. Both orders are
        /// checked because Distinct keeps first-appearance order.
        /// </summary>
        protected override int GetSuperStackIconId(List<IconInfo> iconsList)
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
                case 2:
                    if (_doubleIcons.Contains(baseIconsId[1]) && baseIconsId[1] - _dubleIdOffset == baseIconsId[0])
                        return baseIconsId[0];

                    if (_doubleIcons.Contains(baseIconsId[0]) && baseIconsId[0] - _dubleIdOffset == baseIconsId[1])
                            return baseIconsId[1];

                    return EmptyIconId;
                default:
                    return EmptyIconId;
            }
        }

        /// <summary>
        /// Max rather than the first entry, so the order of the list does not matter.
        /// </summary>
        protected override int GetWildIcon()
        {
            return WildIconIds.Max();
        }
    }
}
