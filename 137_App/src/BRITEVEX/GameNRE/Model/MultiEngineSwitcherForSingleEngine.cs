// Written from the program's callers: BRITEVEX.GameNRE.Model.MultiEngineSwitcherForSingleEngine is used here but not held by this program.
// The switcher of a machine with one game field: field 0 is always active and holds all the view reels.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Providers;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.GameNRE.Model
{
    public class MultiEngineSwitcherForSingleEngine : IMultiEngineSwitcher
    {
        public bool WasActiveGameField(int gameFieldId, SpinResponseEx response) => gameFieldId == 0;

        public bool WillBeActiveGameField(int gameFieldId, SpinResponseEx response) => gameFieldId == 0;

        public List<List<int>> ExtractSubViewReels(int gameFieldId, List<List<int>> viewReels) => viewReels;

        public IReadOnlyList<ReelLinePositionIconInfo> GenerateIcons(SpinResponseEx response) =>
            ProviderHelper.ConvertViewReels(response.ViewReels.Select(r => (IReadOnlyList<int>)r).ToList());
    }
}
