using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game502.Slot.WinLines
{
    /// <summary>
    /// Keeps only lines that contain at least one of the configured icons.
    /// </summary>
    public class SweetToothWildIconsCombinationFilter : IWinLineCombinationFilter
    {
        private readonly int[] _iconsOnGeneralWinLine;

        public SweetToothWildIconsCombinationFilter(int[] iconsOnGeneralWinLine)
        {
            _iconsOnGeneralWinLine = iconsOnGeneralWinLine;
        }

        public bool Filter(CombinationInfo line, SlotParams slotParams)
        {
            // Line 0 passes only with more than one icon, so a single icon on that line is
            // dropped.
            return line.Icons.ByIconIds(_iconsOnGeneralWinLine).Count() != 0 && (line.LineId != 0 || line.Icons.Count > 1);
        }
    }
}
