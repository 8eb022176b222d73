namespace BRITEVEX.BoardGame.View.Model
{
	/// <summary>
	/// How fast the pawn moves: the time of one jump from a cell to the next, in milliseconds, and the factors that
	/// stretch a single step, the last step, a climb up a ladder and a slide down a snake.
	/// </summary>
	public class PawnAnimationViewModel
	{
		public float JumpDurationMs { get; }
		public float OneJumpDurationFactor { get; }
		public float FinalJumpDurationFactor { get; }
		public float LadderDurationFactor { get; }
		public float SnakeDurationFactor { get; }

		public PawnAnimationViewModel(float jumpDurationMs, float oneJumpDurationFactor, float finalJumpDurationFactor,
			float ladderDurationFactor, float snakeDurationFactor)
		{
			JumpDurationMs = jumpDurationMs;
			OneJumpDurationFactor = oneJumpDurationFactor;
			FinalJumpDurationFactor = finalJumpDurationFactor;
			LadderDurationFactor = ladderDurationFactor;
			SnakeDurationFactor = snakeDurationFactor;
		}
	}
}
