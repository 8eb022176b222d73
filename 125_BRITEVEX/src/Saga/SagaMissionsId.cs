/*
 * Mission identifier string constant for the saga feature.
 */
namespace BRITEVEX.Saga
{
	public static class SagaMissionsId
	{
		public const string SagaId = "slotoSaga";
	}
}
