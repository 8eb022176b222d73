/*
 * Saga jackpot tiers in the order Minor, Major, Grand, with None as the zero default.
 */
namespace BRITEVEX.Saga.Enum
{
	public enum SagaJackpotType
	{
		None,
		Minor,
		Major,
		Grand
	}
}
