/*
 * Two positions, before and after regular, by which the root interactor selects accumulated
 * trigger types. BeforeRegular has value 0 and is therefore the default.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model
{
	public enum CardsReceivedAccumulationPosition
	{
		BeforeRegular,
		AfterRegular
	}
}
