using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination
{
	class IgnoreNoSpecialZeroWinLineFilter : IWinLineCombinationFilter
	{
		public bool Filter( CombinationInfo line, SlotParams slotParams )
		{
			// First() throws when the combination has no icons, so every combination must carry at
			// least one icon.
			var firstIcon = line.Icons.First().IconId;
			return line.LineId != 0 || slotParams.ScatterIcons.Contains(firstIcon) || slotParams.BonusIcons.Contains(firstIcon);
		}
	}
}
