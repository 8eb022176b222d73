// Written from the program's callers: BRITEVEX.Machines.AnticipationContinious.SixTigersFilteredSwitcher (machine 411's switcher) is used here but
// not held by this program. Machine 411 has one game field; the icons it generates leave out the hidden icon positions.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Providers;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.AnticipationContinious
{
    public class SixTigersFilteredSwitcher : IMultiEngineSwitcher
    {
        private readonly int[] _hiddenIconPositions;

        public SixTigersFilteredSwitcher(int[] hiddenIconPositions)
        {
            _hiddenIconPositions = hiddenIconPositions ?? new int[0];
        }

        public bool WasActiveGameField(int gameFieldId, SpinResponseEx response) => gameFieldId == 0;

        public bool WillBeActiveGameField(int gameFieldId, SpinResponseEx response) => gameFieldId == 0;

        public List<List<int>> ExtractSubViewReels(int gameFieldId, List<List<int>> viewReels) => viewReels;

        public IReadOnlyList<ReelLinePositionIconInfo> GenerateIcons(SpinResponseEx response) =>
            ProviderHelper.ConvertViewReels(response.ViewReels.Select(r => (IReadOnlyList<int>)r).ToList())
                .Where(icon => !_hiddenIconPositions.Contains(icon.Position))
                .ToList();
    }
}
