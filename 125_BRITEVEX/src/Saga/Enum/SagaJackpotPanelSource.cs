/*
 * The source of a saga jackpot panel: an island or a machine.
 */
namespace BRITEVEX.Saga.Enum
{
	public enum SagaJackpotPanelSource
	{
		Island,
		Machine
	}
}
