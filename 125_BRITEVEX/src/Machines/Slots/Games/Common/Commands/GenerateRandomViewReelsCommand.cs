/*
 * Builds a random grid of symbol ids, one list per reel with one entry per line, by drawing
 * uniformly from a source array with a caller-supplied Random.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class GenerateRandomViewReelsCommand: ICommandWithResult<List<List<int>>>
	{
		private readonly int _reelCount;
		private readonly int _lineCount;
		private readonly int[] _source;
		private readonly Random _random;

		public GenerateRandomViewReelsCommand(int reelCount, int lineCount, int[] source, Random random)
		{
			_reelCount = reelCount;
			_lineCount = lineCount;
			_source = source;
			_random = random;
		}

		public List<List<int>> Result { get; private set; }

		public void Execute()
		{
			var result = new List<List<int>>(_reelCount);

			// Example: reelCount 5 and lineCount 3 give five lists of three ids each.
			for(var i = 0; i < _reelCount; i++)
			{
				var reels = new List<int>(_lineCount);

				for(var j = 0; j < _lineCount; j++)
				{
					// The upper bound of Random.Next is exclusive, so any source index can be
					// drawn. Draws are independent, so repeats are possible. An empty source
					// throws when indexed.
					reels.Add(_source[_random.Next(0, _source.Length)]);
				}

				result.Add(reels);
			}

			Result = result;
		}
	}
}
