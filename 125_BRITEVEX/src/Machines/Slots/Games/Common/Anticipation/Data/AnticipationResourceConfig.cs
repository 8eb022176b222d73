/*
 * Read-only description of which reels of a game field one anticipator uses. The parameterless
 * constructor gives zero ids and an empty reel list. The other constructor stores the passed list
 * itself, so later changes by the caller show through here.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data
{
	public class AnticipationResourceConfig
	{
		private readonly int _anticipatorId;
		private readonly int _gameFieldId;
		private readonly List<int> _anticipationReelIndexes;

		public int AnticipatorId => _anticipatorId;
		public int GameFieldId => _gameFieldId;
		public List<int> AnticipationReelIndexes => _anticipationReelIndexes;
		
		public AnticipationResourceConfig()
		{
			_anticipationReelIndexes = new List<int>();
		}

		public AnticipationResourceConfig(int anticipatorId, int gameFieldId, List<int> anticipationReelIndexes)
		{
			_anticipatorId = anticipatorId;
			_gameFieldId = gameFieldId;
			_anticipationReelIndexes = anticipationReelIndexes;
		}
	}
}
