// Written from the program's callers: BRITEVEX.GameNRE.Model.StickyIconsModel, a spin response's sticky icons (IStickyIconsModel): the
// response's icons at the positions it restores (RestoredIconsIndexes; ResponseModifier clears that array and rebuilds this model
// to drop the stickies), the previous response's sticky icons (given through Update), and the new ones, sticky now and not before.
// Icons are matched by game field and position (the interface's reel and line position), not by icon id.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.GameNRE.Model
{
    public class StickyIconsModel : IStickyIconsModel
    {
        private static readonly ReelLinePositionIconInfo[] None = new ReelLinePositionIconInfo[0];

        private readonly SpinResponseEx _response;
        private ReelLinePositionIconInfo[] _previous = None;

        public StickyIconsModel(SpinResponseEx response)
        {
            _response = response;
        }

        /// <summary>Takes the sticky icons of the response before this one (none when there is none).</summary>
        public void Update(SpinResponseEx previousSpinResponseEx)
        {
            _previous = previousSpinResponseEx == null || ReferenceEquals(previousSpinResponseEx, _response)
                ? None
                : previousSpinResponseEx.StickyIcons.StickyIcons.ToArray();
        }

        public IEnumerable<ReelLinePositionIconInfo> StickyIcons
        {
            get
            {
                var restored = _response.RestoredIconsIndexes;
                if (restored == null || restored.Length == 0 || _response.Icons == null)
                    return None;
                var positions = new HashSet<int>(restored.Select(index => Convert.ToInt32(index)));
                return _response.Icons.Where(icon => positions.Contains(icon.Position)).ToArray();
            }
        }

        public IEnumerable<ReelLinePositionIconInfo> PreviousStickyIcons => _previous;

        public IEnumerable<ReelLinePositionIconInfo> NewStickyIcons
        {
            get { return StickyIcons.Where(icon => !_previous.Any(old => SamePlace(old, icon))).ToArray(); }
        }

        public bool HasStickyIcons => StickyIcons.Any();

        public bool IsNewStickyIcon(ReelLinePositionIconInfo icon) => NewStickyIcons.Any(sticky => SamePlace(sticky, icon));

        /// <summary>Sticky now or in the previous response.</summary>
        public bool IsStickyIcon(ReelLinePositionIconInfo icon) => IsCurrentStickyIcon(icon) || _previous.Any(old => SamePlace(old, icon));

        public bool IsCurrentStickyIcon(ReelLinePositionIconInfo icon) => StickyIcons.Any(sticky => SamePlace(sticky, icon));

        public IEnumerable<ReelLinePositionIconInfo> GetStickyIconsByGameField(int gameFieldIndex) =>
            StickyIcons.Where(icon => icon.GameFieldIndex == gameFieldIndex).ToArray();

        public bool IsAllStickyIconsOnGameField(int gameFieldIndex) => StickyIcons.All(icon => icon.GameFieldIndex == gameFieldIndex);

        public bool IsAllStickyIconsOnGameFields(IEnumerable<int> gameFieldIndexes)
        {
            var fields = new HashSet<int>(gameFieldIndexes ?? Enumerable.Empty<int>());
            return StickyIcons.All(icon => fields.Contains(icon.GameFieldIndex));
        }

        private static bool SamePlace(ReelLinePositionIconInfo first, ReelLinePositionIconInfo second) =>
            first != null && second != null && first.GameFieldIndex == second.GameFieldIndex && first.Position == second.Position;
    }
}
