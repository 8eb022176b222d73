/*
 * Replay data for one ball drop; Empty has no checkpoints and zero time and gravity.
 */
namespace BRITEVEX.Pachinko.Simulation.Model
{
	public class PachinkoPath
	{
		public static PachinkoPath Empty = new PachinkoPath { Path = new PachinkoPathCheckPoint[0] };
		public float TotalTime;
		public float Gravity;
		public PachinkoPathCheckPoint[] Path;
	}
}
