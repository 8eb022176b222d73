/*
 * Kinds of island step, with Unknown as the zero default.
 */
namespace BRITEVEX.Saga.Enum
{
	public enum SagaIslandStepType
	{
		Unknown,
		Gate,
		Prize,
		Exit,
		Machine,
		MandatoryPrize,
		DashPrize
	}
}
