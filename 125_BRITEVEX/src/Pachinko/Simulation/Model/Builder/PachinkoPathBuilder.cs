/*
 * Takes the path at pathIndex from the server's path set and joins its total time and converted
 * checkpoints with the board's gravity; an index outside the set throws.
 */
using BRITEVEX.Pachinko.Model.Config;
using BRITEVEX.Pachinko.Model.Path;

namespace BRITEVEX.Pachinko.Simulation.Model.Builder
{
	public class PachinkoPathBuilder
	{
		private readonly PachinkoCheckPointBuilder _checkPointBuilder;

		public PachinkoPathBuilder(PachinkoCheckPointBuilder checkPointBuilder)
		{
			_checkPointBuilder = checkPointBuilder;
		}

		public PachinkoPath Build(PachinkoPathsDto paths, PachinkoBoardConfigDto board, int pathIndex)
		{
			var pathDto = paths.paths[pathIndex];
			return new PachinkoPath
			{
				TotalTime = pathDto.totalTime,
				Gravity = board.gravity,
				Path = _checkPointBuilder.Build(pathDto.collisions)
			};
		}
	}
}
