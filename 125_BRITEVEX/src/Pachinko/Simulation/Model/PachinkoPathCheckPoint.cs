/*
 * Ball state to snap to at Time; PinId -1 marks a checkpoint with no pin hit.
 */
using Monosyne;

namespace BRITEVEX.Pachinko.Simulation.Model
{
	public class PachinkoPathCheckPoint
	{
		public Vector2D Position;
		public Vector2D Speed;
		public float Time;
		public int PinId;
	}
}
