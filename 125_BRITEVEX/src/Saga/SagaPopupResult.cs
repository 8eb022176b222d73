/*
 * Saga popup outcomes, with Nothing as the zero default value.
 */
namespace BRITEVEX.Saga
{
	public enum SagaPopupResult
	{
		Nothing,
		Success,
		CloseAll,
		Error,
		Undefined
	}
}
