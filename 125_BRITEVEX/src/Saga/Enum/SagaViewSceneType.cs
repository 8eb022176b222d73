/*
 * The two saga view scene kinds, with Regular as the zero default.
 */
namespace BRITEVEX.Saga.Enum
{
	public enum SagaViewSceneType
	{
		Regular,
		Pivot
	}
}
