/*
 * Finds the first scatter line among the win lines and returns the WinAmount of the first other
 * line whose IconsIndexes match it element by element. For lines [scatter {0,5,10}, B {1,6}, C
 * {0,5,10} with win 50], the result is 50. With no scatter line or no matching line, Result keeps
 * its freshly constructed value.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.Games.Common;
using Linq.Extras;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations
{
	public class SinfulWinsGetScatterLineWinAmountCommand : ICommandWithResult<OptionalValue<double>>
	{
		private readonly List<Line> _winLines;

		public SinfulWinsGetScatterLineWinAmountCommand(List<Line> winLines)
		{
			_winLines = winLines;
		}

		public OptionalValue<double> Result { get; private set; }

		public void Execute()
		{
			var result = new OptionalValue<double>();

			var scatterLineIndex = _winLines.FindIndex(line => line.IsScatter);
			if (scatterLineIndex > -1)
			{
				for (int i = 0; i < _winLines.Count; i++)
				{
					if (i == scatterLineIndex)
					{
						continue;
					}

					if (_winLines[i].IconsIndexes.SequenceEqualBy(_winLines[scatterLineIndex].IconsIndexes, icon => icon))
					{
						result.Value = _winLines[i].WinAmount;
						break;
					}
				}
			}

			Result = result;
		}
	}
}
