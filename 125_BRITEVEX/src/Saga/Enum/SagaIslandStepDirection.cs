namespace BRITEVEX.Saga.Enum
{
	/// <summary>
	/// The direction of the locked prize.
	/// </summary>
	public enum SagaIslandStepDirection
	{
		Left,
		Right
	}
}
