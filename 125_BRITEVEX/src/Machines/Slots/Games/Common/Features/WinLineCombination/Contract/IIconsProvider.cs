/*
 * Extracts a read-only list of icon ids from a spin response.
 */
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract
{
    public interface IIconsProvider
    {
        IReadOnlyList<int> GetIconsIds(SpinResponseEx response);
    }
}
