/*
 * Returns the known set completion keys and the known album completion keys as arrays. The album
 * keys are in the form that IAlbumCompletionLoadBonusesForRestoreCommand.Execute takes.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Api.Context;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Restoring.Interactor
{
	interface ICardsReceivedRestoringInteractor
	{
		AffectedSetCompletionKeyInfo[] GetKnownSetCompletions();

		AlbumCompletedKeyInfo[] GetKnownAlbumCompletions();
	}
}
