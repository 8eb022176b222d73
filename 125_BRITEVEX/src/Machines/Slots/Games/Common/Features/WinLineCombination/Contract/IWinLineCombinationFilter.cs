/*
 * Returns a boolean for one combination info checked against slot parameters.
 */
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract
{
    public interface IWinLineCombinationFilter
    {
        bool Filter(CombinationInfo line, SlotParams slotParams);
    }
}
