/*
 * For each game field it answers whether the field was or will be active for a response and
 * extracts its slice of the view reels; GenerateIcons builds icon position infos from a whole
 * response.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public interface IMultiEngineSwitcher
    {
        bool WasActiveGameField(int gameFieldId, SpinResponseEx response);

        bool WillBeActiveGameField(int gameFieldId, SpinResponseEx response);

        List<List<int>> ExtractSubViewReels(int gameFieldId, List<List<int>> viewReels);

        IReadOnlyList<ReelLinePositionIconInfo> GenerateIcons(SpinResponseEx response);
    }
}
